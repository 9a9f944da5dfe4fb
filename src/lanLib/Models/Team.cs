/*
 * Describes a team, with member and game IDs as arrays beside the full Game objects.
 */
using System.Collections.Generic;

namespace lanLib.Models
{
    public class Team
    {
        public int TeamId { get; set; }
        public string TeamName { get; set; }
        public string Description { get; set; }
        public int[] UserId { get; set; }
        public int[] GameId { get; set; }
        public List<Game> Game { get; set; }

        public override string ToString()
        {
            return TeamName + " - " + Description;
        }
    }
}
