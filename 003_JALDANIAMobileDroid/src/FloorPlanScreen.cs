/*
 * Shows a zoomable floor-plan image in one of two modes, chosen by the X and Y intent extras. When
 * both are 0, the action bar switches to tabs, one per floor plan in ClientDataContext. Each tab
 * selection goes through TabListener's event to changeFloorPlan, which starts a
 * BitmapPlanWorkerTask for that plan type and shows the image. Otherwise a single room plan is
 * loaded, titled from the RoomName extra, and the view zooms onto the given point after layout.
 * The one image view field is created once and reused for every plan loaded.
 */
using System;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.OS;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core;
using Android.Graphics;
using Java.Lang;
using Android.Text.Method;

namespace JALDANIA.Mobile.Droid
{
	[Activity (Label = "FloorPlanScreen")]			
	public class FloorPlanScreen : Activity
	{
        #region Private properties

        private ZoomImageViewReload image;

        /// <summary>
        /// Marker coordinates from the intent; both being 0 means no marker and selects the tabbed
        /// mode.
        /// </summary>
        private float x;
        private float y;

        #endregion

        #region Life cycle method's

        protected override void OnCreate (Bundle bundle)
		{
            if(image == null)
            {
                image = new ZoomImageViewReload(BaseContext);
            }

            // Only normal-size screens are locked to portrait; larger layouts keep free rotation.
            if ((Resources.Configuration.ScreenLayout &
                    Android.Content.Res.ScreenLayout.SizeMask ) == Android.Content.Res.ScreenLayout.SizeNormal)
            {
                // on a normal screen device ...
                RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;
            }

 		    base.OnCreate (bundle);

            x = this.Intent.GetFloatExtra("X", 0F);
            y = this.Intent.GetFloatExtra("Y", 0F);
			
            this.ActionBar.SetDisplayShowTitleEnabled(true);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            // In tab mode no content view is set here; the image appears once a tab is selected,
            // which happens when the first tab is added, since the action bar selects the first
            // tab it receives.
            if (x==0 && y==0)
            {
                InitActionBar();
                this.ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>FLOOR PLAN</strong>");
            }            
            else
            {
                string roomname = "FLOOR PLAN";
                roomname = this.Intent.GetStringExtra("RoomName") ?? roomname;
                this.ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>" + roomname + "</strong>");
                LoadSingleFloorPlan();
            }
		}

        private void LoadSingleFloorPlan()
        {
            // The task is given y before x and draws into the shared image, which becomes the
            // content view below.
            var task = new BitmapPlanWorkerTask(image, this, y, x, FloorPlanType.ROOM);
			task.Execute ();
			

            // GlobalLayout fires on every layout pass, so the zoom onto the marker is reapplied
            // each time; the 0,0 check repeats the mode test from OnCreate.
            image.ViewTreeObserver.GlobalLayout += (sender, e) =>
                {
                    if (x.Equals(0) && y.Equals(0))
                        return;
                    image.ZoomOnTheMarker(x, y);
                };
			
			SetContentView(image);
        }

        private void ItemSelected(object sender, MapChangedEventArgs e)
        {
            this.changeFloorPlan(e.Name);
        }

        public void changeFloorPlan(string name)
        {
            try
            {
                System.GC.Collect();
                if (image == null)
                {
                    image = new ZoomImageViewReload(this.BaseContext);
                }
                // Each tab loads the plan whose type its name spells (ROOM, EXHIBITION, GVEXHIBITION).
                if (name.Equals("ROOM"))
                {
                    var task = new BitmapPlanWorkerTask(image, this, y, x, FloorPlanType.ROOM);
                    task.Execute();
                }
                else
                {
                    // Enum.Parse is case-sensitive and throws for a tab name that matches no
                    // FloorPlanType member; the catch below turns that, or any failure starting
                    // the task, into a short toast.
                    var task = new BitmapPlanWorkerTask(image, this, y, x, (FloorPlanType)System.Enum.Parse(typeof(FloorPlanType), name));
                    task.Execute();
                }
                SetContentView(image);
            }
            catch (System.Exception)
            {
                Toast.MakeText(this, "Floor plan not available", ToastLength.Short).Show();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;
            // The up arrow enabled in OnCreate closes this screen and returns to the previous one.
            if (itemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }

        private void InitActionBar()
        {
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.NavigationMode = ActionBarNavigationMode.Tabs;

            // One tab per floor plan, labelled with its Name, which changeFloorPlan later maps to
            // a plan type.
            foreach (var itemMap in ClientDataContext.Instance.FloorPlans)
            {
                var tab = this.ActionBar.NewTab();
                var tabListener = new TabListener();
                tabListener.TabSelected += ItemSelected;
                tab.SetTabListener(tabListener);
                tab.SetText(itemMap.Name);
                ActionBar.AddTab(tab);
            } 
        }
        #endregion

        protected override void OnStop()
        {
            System.GC.Collect();
            base.OnStop();
        }

    }

    public class TabListener : Java.Lang.Object,ActionBar.ITabListener
    {
        public event EventHandler<MapChangedEventArgs> TabSelected;

        /// <summary>
        /// Reselecting the current tab does nothing, so the plan is not reloaded.
        /// </summary>
        public void OnTabReselected(ActionBar.Tab tab, FragmentTransaction ft)
        {

        }

        public void OnTabSelected(ActionBar.Tab tab, FragmentTransaction ft)
        {
             TabSelected(this, new MapChangedEventArgs(tab.Text));
        }

        public void OnTabUnselected(ActionBar.Tab tab, FragmentTransaction ft)
        {

        }
    }

    /// <summary>
    /// Carries the selected tab's text from TabListener to FloorPlanScreen.ItemSelected.
    /// </summary>
    public class MapChangedEventArgs : EventArgs
    {
        public string Name { get; set; }

        public MapChangedEventArgs(string name)
        {
            this.Name = name;
        }
    
    }
}
