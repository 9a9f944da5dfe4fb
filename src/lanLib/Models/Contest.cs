/*
 * Holds one contest's details and ties it to a game through GameId.
 */
using System;

namespace lanLib.Models
{
    public class Contest
    {
        public int ContestId { get; set; }
        public string ContestName { get; set; }
        public DateTime ContestTime { get; set; }
        public DateTime ContestDate { get; set; }
        public string FirstPrize { get; set; }
        public int GameId { get; set; }

        public override string ToString()
        {
            // "g" is the culture's short date and time, so ContestDate is not part of the text.
            return ContestName + " " + ContestTime.ToString("g") + " - " + FirstPrize;
        }
    }
}
