/*
 * Names a game genre that Game refers to by GameGenreId.
 */
namespace lanLib.Models
{
    public class GameGenre
    {
        public int GameGenreId { get; set; }
        public string GenreName { get; set; }

        public override string ToString()
        {
            return GenreName;
        }
    }
}
