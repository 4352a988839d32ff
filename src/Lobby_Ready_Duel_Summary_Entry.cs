/*
 * Renders one summary row: SetText colors and fills the two labels by entry type and returns the
 * height used, which the summary subtracts to place the next row.
 */
using UnityEngine;

public class Lobby_Ready_Duel_Summary_Entry : MonoBehaviour
{
	public UILabel mainDesc;
	public UILabel subDesc;

	SummaryEntryType entryType;

	void Awake ()
	{
	}

	public void SetPosition (float Y)
	{
		transform.localPosition = new Vector2(transform.localPosition.x,Y);
	}

	/// <summary>
	/// Both labels are cleared first so a reused row keeps no old text. Mode prefixes both texts,
	/// so its sub label is always shown. Height is main plus sub label height, the sub label set
	/// right under the main; without a sub text the main label's spacingY is taken off. Example: 40
	/// and 30 give 70; 40 alone with spacingY 4 gives 36.
	/// </summary>
	public float SetText (SummaryEntryType entryType, string mainText, string subText)
	{
		mainDesc.text = string.Empty;
		subDesc.text = string.Empty;
		switch (entryType) {
		    case SummaryEntryType.Mode:
		        mainText = "[311610]" + mainText;
		        subText = "[990000]" + subText;
		        break;
		    case SummaryEntryType.Warning:
		        mainText = "[990000]" + mainText;
		        break;
		    case SummaryEntryType.Noraml:
		    case SummaryEntryType.Reward:
		        mainText = "[311610]" + mainText;
		        break;
		}

		float height = 0;

		if (!string.IsNullOrEmpty(mainText)) {
		    mainDesc.text = mainText;
		    height += mainDesc.localSize.y;
		}

	    if (!string.IsNullOrEmpty(subText)) {
		    subDesc.text = subText;
		    subDesc.transform.localPosition = new Vector2(mainDesc.transform.localPosition.x,mainDesc.transform.localPosition.y-height);
		    height += subDesc.localSize.y;
	    }
	    else {
		    height -= mainDesc.spacingY;
	    }

	    return height;
	}

	public enum SummaryEntryType {
	  None,
	  Noraml,
	  Warning,
	  Mode,
	  Reward,
	}	

	public class SummaryEntry{
		public SummaryEntryType entryType;
		public string			mainText;
		public string			subText;
		public float			topMarginY;
	}
}
