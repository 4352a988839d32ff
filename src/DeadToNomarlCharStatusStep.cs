/*
 * Orders the steps from NONE through the cell and recovery stages to NORMAL, valued 0 to 7.
 */
using UnityEngine;

public enum DeadToNomarlCharStatusStep
{
    NONE,

    REGENERATING_CELL_CREATION,
    REGENERATING_CELL_RESTORATION,

    RECOVERING_BLOOD_VESSEL_CREATION,
    RECOVERING_NERVE_CONNECTION,
    RECOVERING_INFO_INJECTION,
    RECOVERING_BODY_ADJUST,

    NORMAL,
}
