/*
 * Adjusts the shared data manager's sport list for the main build by removing sixteen sports and
 * then adding the esports sport. MainActivity calls it during OnCreate when the package name
 * matches the main app id, before the main fragment is shown. Since it changes the process-wide
 * DataManager.Manager, the trimmed list stays in effect for every screen until the process ends.
 */
using Android.Content;
using JallaTra.Android;

namespace SharedQB
{
    public class LHQXUtils
    {
        public static void UpdateSportListForRGApp()
        {
            DataManager.Manager.removeSport(DataManager.Manager.NASCAR_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.MMA_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.LOL_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.CSGO_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.RL_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.RL_SPORT2);
            DataManager.Manager.removeSport(DataManager.Manager.COD_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.GOLF_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.KOREAN_MLB_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.SOCCER_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.AFL_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.EPL_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.NPB_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.CFB_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.WNBA_SPORT);
            DataManager.Manager.removeSport(DataManager.Manager.TENNIS_SPORT);
            // The add comes last, after all removals, so the final list ends with esports added to
            // whatever stock sports remain.
            DataManager.Manager.addSport(DataManager.Manager.ESPORTS_SPORT);
        }
    }
}
