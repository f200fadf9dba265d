/*
 * Plain holder with command, hash and isquery properties, matching the JSON field names that Post
 * sends.
 */
namespace BaseGame
{
    public class CommandSql
    {
        public string command { get; set; }

        public string hash { get; set; }

        public int isquery { get; set; }
    }
}
