// Stand-in for the DOTween asset: the scripts only name its namespace.
namespace DG.Tweening { }
