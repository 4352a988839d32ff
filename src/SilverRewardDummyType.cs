/*
 * Silver draw reward kinds, from rarest roll tier to most common.
 */
using UnityEngine;

public enum SilverRewardDummyType
{
    GEM_300     = 0,
    BOXSET_20   = 1,
    GEM_20      = 2,
    BOXSET_3    = 3,
    GOLD_400    = 4,
    GOLD_100    = 5,
}
