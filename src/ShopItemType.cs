using UnityEngine;

public enum ShopItemType
{
    /// <summary>
    /// NONE is 100 rather than 0, so default(ShopItemType) is LIGHT_LUNCH_BOX.
    /// </summary>
    NONE                    = 100,                 
    LIGHT_LUNCH_BOX         = 0,                   // 경량 식량 상자
    OFFENSIVE_SUPPLY_BOX    = 1,                   // 공격형 보급 상자
    DEFFENSIVE_SUPPLY_BOX   = 2,                   // 방어형 보급 상자
    ICE_BOX                 = 3,                   // 아이스 박스
    INVENTORY_EXTENDER      = 4,                 // 인벤토리확장기
}
