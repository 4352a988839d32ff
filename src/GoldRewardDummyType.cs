/*
 * Gold draw reward kinds, listed in the same order as DummyReward's roll tiers.
 */
using UnityEngine;

public enum GoldRewardDummyType
{
    CHARACTER   = 0,
    GEM_500     = 1,
    BOXSET_30   = 2,
    GEM_130     = 3,
    GOLD_5000   = 4,
    BOXSET_15   = 5,
}
