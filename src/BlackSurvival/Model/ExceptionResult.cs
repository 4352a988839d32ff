/*
 * Data holder with a single message string and no behaviour.
 */
namespace BlackSurvival.Model
{
    public class ExceptionResult
    {
        public string msg;
    }
}
