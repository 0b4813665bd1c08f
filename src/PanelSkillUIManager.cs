/*
 * Fills a six-slot skill panel, ranks C to SSS, for either an aircraft or a wing, and shows a
 * detail popup when a slot is clicked. One of the LoadSkills overloads must run first. It records
 * which kind of item is shown and its enum value, sets each slot's sprite from that item's sheet
 * row, and masks the slots above the cached rank. The six click handlers then read that stored
 * state to pick the sheet and description source. They fill the popup labels and move the
 * highlight icon onto the clicked slot.
 */
using UnityEngine;

public class PanelSkillUIManager : MonoBehaviour
{
	/// <summary>
	/// The six rank slots, in order C, B, A, S, SS, SSS. Each one's sprite name is rebuilt by
	/// LoadSkills.
	/// </summary>
	[SerializeField]
	private UISprite sRankC;

	[SerializeField]
	private UISprite sRankB;

	[SerializeField]
	private UISprite sRankA;

	[SerializeField]
	private UISprite sRankS;

	[SerializeField]
	private UISprite sRankSS;

	[SerializeField]
	private UISprite sRankSSS;

	/// <summary>
	/// Detail popup root. The click handlers show it; ClosePopup and OnDisable hide it.
	/// </summary>
	[SerializeField]
	private GameObject panelSkillInfo;

	/// <summary>
	/// Highlight icon that takes the position and sprite name of the clicked entry in skillSprites.
	/// </summary>
	[SerializeField]
	private UISprite sActiveIcon;

	[SerializeField]
	private GameObject circleAround;

	[SerializeField]
	private UILabel lSkillName;

	[SerializeField]
	private UILabel lRankInfo;

	[SerializeField]
	private UILabel lDes;

	/// <summary>
	/// Indexed 0 to 5 by the click handlers, from C to SSS. At least six entries are needed, or the
	/// higher-rank handlers go out of range.
	/// </summary>
	[SerializeField]
	private UISprite[] skillSprites;

	/// <summary>
	/// One mask per slot. A shown mask marks a rank not yet reached.
	/// </summary>
	[SerializeField]
	private UISprite[] skillMasks;

	/// <summary>
	/// Set by LoadSkills and read by the click handlers. Only the field matching showType is
	/// current; the other keeps whatever an earlier load left.
	/// </summary>
	private AircraftTypeEnum aircraftType;

	private WingTypeEnum wingType;

	private ShowType showType;

	/// <summary>
	/// Loads the aircraft's skill icons and masks, and switches the click handlers to aircraft
	/// data.
	/// </summary>
	public void LoadSkills(AircraftTypeEnum aircraftType)
	{
		this.aircraftType = aircraftType;
		int aircraftId = (int)aircraftType;
		this.showType = ShowType.Aircraft;
		// The sprite name is "Skill" followed by the sheet value. A skill_rank_c of 7 gives
		// "Skill7".
		this.sRankC.spriteName = "Skill" + AircraftSheet.Get(aircraftId).skill_rank_c;
		this.sRankB.spriteName = "Skill" + AircraftSheet.Get(aircraftId).skill_rank_b;
		this.sRankA.spriteName = "Skill" + AircraftSheet.Get(aircraftId).skill_rank_a;
		this.sRankS.spriteName = "Skill" + AircraftSheet.Get(aircraftId).skill_rank_s;
		this.sRankSS.spriteName = "Skill" + AircraftSheet.Get(aircraftId).skill_rank_ss;
		this.sRankSSS.spriteName = "Skill" + AircraftSheet.Get(aircraftId).skill_rank_sss;
		// The cached rank, as an int, is how many slots stay unmasked.
		int spaceShipRank = (int)CacheGame.GetSpaceShipRank(aircraftType);
		int i = 0;
		while (i < this.skillMasks.Length)
		{
			// With a rank of 2, masks 0 and 1 are hidden and masks 2 to 5 are shown. Any mask at
			// index 6 or above is always hidden.
			this.skillMasks[i].gameObject.SetActive(i >= spaceShipRank && i < 6);
			i++;
		}
	}

	/// <summary>
	/// Fills the popup for rank C from slot 0. The other five handlers differ only in slot index,
	/// localized rank label and Rank value.
	/// </summary>
	public void OnClickBtnSkillC()
	{
		this.sActiveIcon.transform.position = this.skillSprites[0].transform.position;
		this.sActiveIcon.spriteName = this.skillSprites[0].spriteName;
		// Only x follows the icon; the circle keeps its own y, so it slides along the row.
		this.circleAround.transform.position = new Vector2(this.sActiveIcon.transform.position.x, this.circleAround.transform.position.y);
		this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_c;
		// showType defaults to Aircraft, the first enum member. A click before any LoadSkills
		// therefore reads the aircraft sheet with enum value 0.
		if (this.showType == ShowType.Aircraft)
		{
			this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)this.aircraftType).skill_rank_c);
			this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(this.aircraftType, Rank.C);
		}
		else
		{
			this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)this.wingType).skill_rank_c);
			this.lDes.text = SkillInfoDescription.GetWingSkillDes(this.wingType, Rank.C);
		}
		this.panelSkillInfo.SetActive(true);
	}

	/// <summary>
	/// Rank B, slot 1.
	/// </summary>
	public void OnClickBtnSkillB()
	{
		this.sActiveIcon.transform.position = this.skillSprites[1].transform.position;
		this.sActiveIcon.spriteName = this.skillSprites[1].spriteName;
		this.circleAround.transform.position = new Vector2(this.sActiveIcon.transform.position.x, this.circleAround.transform.position.y);
		this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_b;
		if (this.showType == ShowType.Aircraft)
		{
			this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)this.aircraftType).skill_rank_b);
			this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(this.aircraftType, Rank.B);
		}
		else
		{
			this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)this.wingType).skill_rank_b);
			this.lDes.text = SkillInfoDescription.GetWingSkillDes(this.wingType, Rank.B);
		}
		this.panelSkillInfo.SetActive(true);
	}

	/// <summary>
	/// Rank A, slot 2.
	/// </summary>
	public void OnClickBtnSkillA()
	{
		this.sActiveIcon.transform.position = this.skillSprites[2].transform.position;
		this.sActiveIcon.spriteName = this.skillSprites[2].spriteName;
		this.circleAround.transform.position = new Vector2(this.sActiveIcon.transform.position.x, this.circleAround.transform.position.y);
		this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_a;
		if (this.showType == ShowType.Aircraft)
		{
			this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)this.aircraftType).skill_rank_a);
			this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(this.aircraftType, Rank.A);
		}
		else
		{
			this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)this.wingType).skill_rank_a);
			this.lDes.text = SkillInfoDescription.GetWingSkillDes(this.wingType, Rank.A);
		}
		this.panelSkillInfo.SetActive(true);
	}

	/// <summary>
	/// Rank S, slot 3.
	/// </summary>
	public void OnClickBtnSkillS()
	{
		this.sActiveIcon.transform.position = this.skillSprites[3].transform.position;
		this.sActiveIcon.spriteName = this.skillSprites[3].spriteName;
		this.circleAround.transform.position = new Vector2(this.sActiveIcon.transform.position.x, this.circleAround.transform.position.y);
		this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_s;
		if (this.showType == ShowType.Aircraft)
		{
			this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)this.aircraftType).skill_rank_s);
			this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(this.aircraftType, Rank.S);
		}
		else
		{
			this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)this.wingType).skill_rank_s);
			this.lDes.text = SkillInfoDescription.GetWingSkillDes(this.wingType, Rank.S);
		}
		this.panelSkillInfo.SetActive(true);
	}

	/// <summary>
	/// Rank SS, slot 4.
	/// </summary>
	public void OnClickBtnSkillSS()
	{
		this.sActiveIcon.transform.position = this.skillSprites[4].transform.position;
		this.sActiveIcon.spriteName = this.skillSprites[4].spriteName;
		this.circleAround.transform.position = new Vector2(this.sActiveIcon.transform.position.x, this.circleAround.transform.position.y);
		this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_ss;
		if (this.showType == ShowType.Aircraft)
		{
			this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)this.aircraftType).skill_rank_ss);
			this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(this.aircraftType, Rank.SS);
		}
		else
		{
			this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)this.wingType).skill_rank_ss);
			this.lDes.text = SkillInfoDescription.GetWingSkillDes(this.wingType, Rank.SS);
		}
		this.panelSkillInfo.SetActive(true);
	}

	/// <summary>
	/// Rank SSS, slot 5.
	/// </summary>
	public void OnClickBtnSkillSSS()
	{
		this.sActiveIcon.transform.position = this.skillSprites[5].transform.position;
		this.sActiveIcon.spriteName = this.skillSprites[5].spriteName;
		this.circleAround.transform.position = new Vector2(this.sActiveIcon.transform.position.x, this.circleAround.transform.position.y);
		this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_sss;
		if (this.showType == ShowType.Aircraft)
		{
			this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)this.aircraftType).skill_rank_sss);
			this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(this.aircraftType, Rank.SSS);
		}
		else
		{
			this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)this.wingType).skill_rank_sss);
			this.lDes.text = SkillInfoDescription.GetWingSkillDes(this.wingType, Rank.SSS);
		}
		this.panelSkillInfo.SetActive(true);
	}

	/// <summary>
	/// Wing counterpart of the aircraft overload. It uses WingSheet and the cached wing rank, and
	/// also sets the caller's upgrade icon.
	/// </summary>
	public void LoadSkills(WingTypeEnum wingType, UISprite sUpgradeIcon)
	{
		this.wingType = wingType;
		int wingId = (int)wingType;
		this.showType = ShowType.Wing;
		this.sRankC.spriteName = "Skill" + WingSheet.Get(wingId).skill_rank_c;
		this.sRankB.spriteName = "Skill" + WingSheet.Get(wingId).skill_rank_b;
		this.sRankA.spriteName = "Skill" + WingSheet.Get(wingId).skill_rank_a;
		this.sRankS.spriteName = "Skill" + WingSheet.Get(wingId).skill_rank_s;
		this.sRankSS.spriteName = "Skill" + WingSheet.Get(wingId).skill_rank_ss;
		this.sRankSSS.spriteName = "Skill" + WingSheet.Get(wingId).skill_rank_sss;
		int wingRank = (int)CacheGame.GetWingRank(wingType);
		int i = 0;
		while (i < this.skillMasks.Length)
		{
			this.skillMasks[i].gameObject.SetActive(i >= wingRank && i < 6);
			i++;
		}
		// Runs after sRankC is reassigned above, so the caller's icon gets this wing's rank C
		// sprite.
		sUpgradeIcon.spriteName = this.sRankC.spriteName;
	}

	public void ClosePopup()
	{
		this.panelSkillInfo.SetActive(false);
	}

	/// <summary>
	/// Hides the popup whenever the component is disabled, so re-enabling the panel never shows an
	/// old popup still open.
	/// </summary>
	private void OnDisable()
	{
		this.panelSkillInfo.SetActive(false);
	}

	/// <summary>
	/// Chooses which sheet and description source the click handlers use. It is set only by the two
	/// LoadSkills overloads.
	/// </summary>
	private enum ShowType
	{
		Aircraft,
		Wing
	}
}
