// Stand-in for DG.Tweening.Ease, not the plug-in.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutBack,
    }
}
