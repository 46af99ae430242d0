// Stand-in for the DOTween add-on: six files say `using DG.Tweening;` and call nothing from it,
// so the namespace is declared and holds nothing.
namespace DG.Tweening { }
