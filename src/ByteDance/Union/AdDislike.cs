/*
 * Wraps an Android Java dislike object, and both methods forward to it through Call. Registering a
 * listener first wraps it in a DislikeInteractionCallback, and that wrapper is what goes to the
 * Java side.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// AdDislike:<para/>
    /// 负反馈实例<para/>
    /// </summary>
    public sealed class AdDislike
    {
        private readonly AndroidJavaObject ad;
        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        /// <summary>
        /// 显示反馈dialog
        /// </summary>
        public void ShowDislikeDialog()
        {
            ad.Call("showDislikeDialog");
        }

        /// <summary>
        /// 设置反馈回调监听
        /// </summary>
        /// <param name="listener">注册dislike回调接口</param>
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            var callback = new DislikeInteractionCallback(listener);
            // Each call builds a new wrapper, and the Java object receives the wrapper rather than
            // the C# listener.
            ad.Call("setDislikeInteractionCallback", callback);
        }
    }
}
