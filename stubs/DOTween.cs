// Stand-in for DOTween (DG.Tweening): CtrGrimPop names the namespace and calls nothing in it.
namespace DG.Tweening {
}
