// Stand-ins for the ad SDKs: AdmobInterface (the ad service: its rewarded video counts as watched)
// and ByteDance.Union's dislike pieces, which only hold what their callers pass.
public class AdmobInterface
{
    public static AdmobInterface instance = new AdmobInterface();
    public int videosShown;

    /// <summary>True when the video was watched to its end.</summary>
    public bool ShowRewardVideo()
    {
        videosShown++;
        return true;
    }
}

namespace ByteDance.Union
{
    public interface IDislikeInteractionListener { }

    public sealed class DislikeInteractionCallback
    {
        public readonly IDislikeInteractionListener listener;
        public DislikeInteractionCallback(IDislikeInteractionListener listener) { this.listener = listener; }
    }
}
