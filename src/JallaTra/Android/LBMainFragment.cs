using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using JallaTra.Core.Models;

namespace JallaTra.Android
{
    /// <summary>
    /// Main screen: the preferred site and one button per sport. A tap loads that sport's pool and
    /// opens the player pool screen; a failed load shows a toast and stays here.
    /// </summary>
    public class LBMainFragment : AndroidX.Fragment.App.Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lb_main_fragment, container, false);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            view.FindViewById<TextView>(Resource.Id.site_name).Text = DataManager.Manager.PreferredSite.Name;

            var sportList = view.FindViewById<LinearLayout>(Resource.Id.sport_list);

            foreach (ISport sport in DataManager.Manager.Sports)
            {
                var button = new Button(Activity);
                button.Text = sport.Name;
                button.Click += async (sender, args) =>
                {
                    // The RG value sort reads the preferred sport, so it is set before the pool
                    // screen opens.
                    DataManager.Manager.PreferredSport = sport;
                    try
                    {
                        await LHQManager.Manager.LoadPool(DataManager.Manager.PreferredSite.Id, sport.Id);
                        Activity.StartActivity(new Intent(Activity, typeof(LHQPlayerPoolActivity)));
                    }
                    catch (Exception)
                    {
                        Toast.MakeText(Activity, "No player pool for " + sport.Name, ToastLength.Short).Show();
                    }
                };
                sportList.AddView(button);
            }
        }
    }
}
