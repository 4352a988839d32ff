/*
 * Monster kinds with fixed numbers, so each integer value stays stable; NONE is zero.
 */
namespace BlackSurvival.Model
{
    public enum MonsterClass
    {
        NONE = 0,
        CHICKEN = 1,
        BOAR = 2,
        DOG = 3,
        WOLF = 4,
        BEAR = 5,
        MAGE = 6,
    }
}
