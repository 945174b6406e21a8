using Android.Content;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Saves the floor plan images into the app's folder as "&lt;plan name&gt;.png", where
    /// BitmapPlanWorkerTask reads them.
    /// </summary>
    public class RessourceLoadingUtil
    {
        public void LoadFloorPlan(Context context)
        {
            var plans = ClientDataContext.Instance.FloorPlans;
            if (plans == null)
                return;
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            SaveMapImages.Save(plans, path, path);
        }
    }
}
