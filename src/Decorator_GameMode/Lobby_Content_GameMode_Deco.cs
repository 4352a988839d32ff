/*
 * Fans each display change out to decorators that each handle one kind of change on a
 * Lobby_Content_GameMode. MultiDeco forwards every call, in the order the decorators were added,
 * to each entry in its list. Each leaf class acts on one call and ignores the other three. With an
 * empty list, a call changes nothing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Decorator_GameMode
{
	public class MultiDeco: IChange
	{
		
		/// <summary>
		/// Dispatch order is insertion order. A decorator added twice runs twice per call.
		/// </summary>
		List<IChange> decoList = new List<IChange>();
		
		
		public MultiDeco (){}
		
		public void ChangeText (Lobby_Content_GameMode mode, string name, string desc, string subDesc)
		{
			foreach(IChange _deco in decoList)
			{
				_deco.ChangeText(mode, name, desc, subDesc);
			}
		}
		
		public void ChangeLock_Wire (Lobby_Content_GameMode mode, bool isLock)
		{
			foreach(IChange _deco in decoList)
			{
				_deco.ChangeLock_Wire(mode, isLock);
			}
		}
		
		public void ChangeColor (Lobby_Content_GameMode mode, Color32 _nameColor, Color32 _descColor)
		{
			foreach(IChange _deco in decoList)
			{
				_deco.ChangeColor(mode, _nameColor, _descColor);
			}
		}
		
		public void ChangeSprtie (Lobby_Content_GameMode mode, string spriteName, string atlasName)
		{
			foreach(IChange _deco in decoList)
			{
				_deco.ChangeSprtie(mode, spriteName, atlasName);
			}
		}
		
		public void AddDeco(IChange _deco)
		{
			decoList.Add(_deco);
		}
	}

	/// <summary>
	/// Handles only text, setting the name, description and sub-description labels together.
	/// </summary>
	class TextDeco: IChange
	{
		
		public TextDeco ()
		{
		}
		
		public void ChangeText (Lobby_Content_GameMode mode, string name, string desc, string subDesc)
		{
			// An empty subDesc, as the mode classes pass, blanks the sub label.
			mode.ChangeName(name);
			mode.ChangeDesc(desc);
			mode.ChangeSubDesc(subDesc);
		}
		public void ChangeLock_Wire (Lobby_Content_GameMode mode, bool isLock){}
		public void ChangeColor (Lobby_Content_GameMode mode, Color32 _nameColor, Color32 _descColor){}
		public void ChangeSprtie (Lobby_Content_GameMode mode, string spriteName, string atlasName){}
	}
	
	/// <summary>
	/// ChangeLockStatus also resets both text colors, so a ColorDeco that runs before this one is
	/// overwritten.
	/// </summary>
	class LockDeco:IChange
	{
		public LockDeco (){}
		public void ChangeLock_Wire (Lobby_Content_GameMode mode, bool isLock)
		{
			mode.ChangeLockStatus(isLock);
		}
		public void ChangeText (Lobby_Content_GameMode mode, string name, string desc, string subDesc){}
		public void ChangeColor (Lobby_Content_GameMode mode, Color32 _nameColor, Color32 _descColor){}
		public void ChangeSprtie (Lobby_Content_GameMode mode, string spriteName, string atlasName){}
	}
	
	class ColorDeco:IChange
	{
		public ColorDeco (){}
		/// <summary>
		/// Applies the name and description colors only. The sub-description color is left
		/// unchanged.
		/// </summary>
		public void ChangeColor (Lobby_Content_GameMode mode, Color32 _nameColor, Color32 _descColor)
		{
			mode.ChangeTextColor(_nameColor, _descColor);
		}
		public void ChangeLock_Wire (Lobby_Content_GameMode mode, bool isLock){}
		public void ChangeText (Lobby_Content_GameMode mode, string name, string desc, string subDesc){}
		public void ChangeSprtie (Lobby_Content_GameMode mode, string spriteName, string atlasName){}
	}
	
	class SpriteDeco:IChange
	{
		public SpriteDeco (){}
		public void ChangeLock_Wire (Lobby_Content_GameMode mode, bool isLock){}
		public void ChangeText (Lobby_Content_GameMode mode, string name, string desc, string subDesc){}
		public void ChangeColor (Lobby_Content_GameMode mode, Color32 _nameColor, Color32 _descColor){}
		/// <summary>
		/// The atlas name is passed on unchanged. The tile composes the final sprite name from
		/// spriteName.
		/// </summary>
		public void ChangeSprtie (Lobby_Content_GameMode mode, string spriteName, string atlasName)
		{
			mode.ChangeBg(spriteName, atlasName);
		}
	}
	
}
