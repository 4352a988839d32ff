/*
 * Fills a fixed inspector array of skin cells from a list by position and hides cells beyond the
 * list's length; disposeRf releases the textures of every cell, hidden ones included.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BlackSurvival.Model;

public class ShopSkinTable : MonoBehaviour
{
	// inspector 전용
	public ShopSkin[] skin;

	public void Init( List<CharacterSkin> skinList )
	{
		for ( int i =0; i < skin.Length; i++ )
		{
			// With six cells and four skins, cells 4 and 5 are hidden.
			if ( i >= skinList.Count )
			{
				skin[i].gameObject.SetActive( false );
			}
			else
			{
				if( !skin[i].gameObject.activeSelf )
				{
					skin[i].gameObject.SetActive( true );
				}

				skin[i].SetShopSkinInfo( skinList[i] );
			}
		}
	}

	public void disposeRf()
	{
		for ( int i = 0; i < skin.Length; i++ )
		{
			skin[i].disposeRf();
		}
    }
}
