// Stand-in for the DOTween plug-in: the scripts only name its namespace in `using` lines.
namespace DG.Tweening { }
