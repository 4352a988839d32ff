/*
 * Health states NONE, HEALTHY, INJURED and DYING, with NONE as 0.
 */
namespace BlackSurvival.Model
{
    public enum HealthStatus
    {
        NONE,
        HEALTHY,
        INJURED,
        DYING,
    }
}
