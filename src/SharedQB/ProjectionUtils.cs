/*
 * Formats a projection's player name for display and looks up its salary for the current site and
 * slate.
 */
using JallaTra.Android;
using JallaTra.Core.Models;
using System.Linq;

namespace SharedQB
{

    public class ProjectionUtils
    {
        public static string GetNameFromProjection(IProjection proj)
        {
            //  https://stackoverflow.com/questions/14741156/getting-first-few-characters-from-a-string-until-a-certain-character-is-reached
            // Get the first character of the first name.

            string name;
            // A first name of "Jo" with last name "Doe" gives "J. Doe"; a null or empty first name
            // gives just "Doe".
            if (proj.player.first_name != null && !proj.player.first_name.Equals(""))
            {
                name = proj.player.first_name.ElementAt(0).ToString() + ". " + proj.player.last_name;
            }
            else
            {
                name = proj.player.last_name;
            }
            return name;

        }

        public static float GetSalaryFloat(IProjection proj)
        {
            // Relies on PreferredSite having been set, as MainActivity.OnCreate does, and on
            // LHQManager having a current slate.
            return proj.schedule.GetSalaryFloatForSlate(DataManager.Manager.PreferredSite.Id, LHQManager.Manager.currentSlate.importId);
        }
    }
}
