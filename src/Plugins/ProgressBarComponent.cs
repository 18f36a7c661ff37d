/*
 * Static wrappers that pass progress bar creation, updates and removal on to ALoadingBarCaller.
 * Creation passes fixed numbers, so the bar's placement is set here.
 */
using Code.Plugins.Android;

namespace Plugins
{
    public class ProgressBarComponent
    {
        public ProgressBarComponent()
        {
        }

        public static void CreateProgressBar()
        {
            ALoadingBarCaller.CreateProgressBar(241, 468, 544, 50);
        }

        public static void RemoveProgressBar()
        {
            ALoadingBarCaller.RemoveProgressBar();
        }

        public static void UpdateProgressBar(float nProgress)
        {
            ALoadingBarCaller.UpdateProgressBar(nProgress);
        }
    }
}
