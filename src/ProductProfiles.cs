/*
 * Turns a list of purchased battle item product ids into a BattleOption of boolean flags. A new
 * option starts with every flag false, and each recognised id switches one flag on. Unrecognised
 * ids are skipped and repeated ids change nothing. An empty list therefore yields an all-false
 * option. Passing a null list throws when the foreach starts. The flags serialize through
 * Newtonsoft.Json under short property names.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// These ids must stay compile-time constants because createFromProductIds uses them as switch case
/// labels. Each id maps to exactly one flag.
/// </summary>
public class BattleItemProductId
{
    public const string LIGHT_LUNCH_BOX = "SBGD001";
    public const string SUPPLY_BOX_OFFENCE = "SBGM001";
    public const string SUPPLY_BOX_DEFENCE = "SBGM002";
    public const string ICE_BOX = "SBGM003";
    public const string INVENTORY_EXTENDER = "IEGD001";
    public const string OBSERVER = "OBSE001";
}

public class BattleOption
{
    /// <summary>
    /// The JsonProperty attribute lets Newtonsoft serialize these private fields. The short key is
    /// the serialized name, so renaming a field keeps the JSON shape, but changing a key does not.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("iex")]
    private bool inventoryExtended;
    [Newtonsoft.Json.JsonProperty("osb")]
    private bool useOffensiveSupplyBox;
    [Newtonsoft.Json.JsonProperty("dsb")]
    private bool useDeffensiveSupplyBox;
    [Newtonsoft.Json.JsonProperty("lsb")]
    private bool useLightSupplyBox;
    [Newtonsoft.Json.JsonProperty("ibx")]
    private bool useIceBox;
    [Newtonsoft.Json.JsonProperty("uob")]
    private bool useObserver;

    public bool IsInventoryExtended()
    {
        return inventoryExtended;
    }

    public void SetInventoryExtended(bool inventoryExtended)
    {
        this.inventoryExtended = inventoryExtended;
    }

    public bool IsUseOffensiveSupplyBox()
    {
        return useOffensiveSupplyBox;
    }

    public void SetUseOffensiveSupplyBox(bool useOffensiveSupplyBox)
    {
        this.useOffensiveSupplyBox = useOffensiveSupplyBox;
    }

    public bool IsUseDeffensiveSupplyBox()
    {
        return useDeffensiveSupplyBox;
    }

    public void SetUseDeffensiveSupplyBox(bool useDeffensiveSupplyBox)
    {
        this.useDeffensiveSupplyBox = useDeffensiveSupplyBox;
    }

    public bool IsUseLightSupplyBox()
    {
        return useLightSupplyBox;
    }

    public void SetUseLightSupplyBox(bool useLightSupplyBox)
    {
        this.useLightSupplyBox = useLightSupplyBox;
    }

    public bool IsUseIceBox()
    {
        return useIceBox;
    }

    public void SetUseIceBox(bool useIceBox)
    {
        this.useIceBox = useIceBox;
    }

    public bool IsUseObserver()
    {
        return useObserver;
    }

    public void SetUseObserver(bool useObserver)
    {
        this.useObserver = useObserver;
    }
    
    /// <summary>
    /// Flags are only ever set to true here, so the order of ids does not matter. For example, the
    /// list "SBGM003", "IEGD001", "X" sets useIceBox and inventoryExtended to true and leaves the
    /// other four flags false.
    /// </summary>
    public static BattleOption createFromProductIds(List<string> productIds)
    {
        BattleOption battleOption = new BattleOption();
        foreach (string productId in productIds)
        {
            switch (productId)
            {
                case BattleItemProductId.LIGHT_LUNCH_BOX:
                    battleOption.SetUseLightSupplyBox(true);
                    break;
                case BattleItemProductId.SUPPLY_BOX_OFFENCE:
                    battleOption.SetUseOffensiveSupplyBox(true);
                    break;
                case BattleItemProductId.SUPPLY_BOX_DEFENCE:
                    battleOption.SetUseDeffensiveSupplyBox(true);
                    break;
                case BattleItemProductId.ICE_BOX:
                    battleOption.SetUseIceBox(true);
                    break;
                case BattleItemProductId.INVENTORY_EXTENDER:
                    battleOption.SetInventoryExtended(true);
                    break;
                case BattleItemProductId.OBSERVER:
                    battleOption.SetUseObserver(true);
                    break;
                // Ids that are not battle item products leave the option unchanged.
                default:
                    break;
            }
        }
        return battleOption;
    }
}
