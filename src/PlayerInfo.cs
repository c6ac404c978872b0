using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One bag or equipped item as the save keeps it: what ItemEffect needs to make it again.
/// </summary>
[System.Serializable]
public class SaveItem
{
	public Root_Common.ItemType Type;
	public Root_Common.ItemGrade Grade;
	public int Index;	// GetItemIndex's index of the item in its type and grade.

	public SaveItem(Root_Common.ItemType _type, Root_Common.ItemGrade _grade, int i_index)
	{
		Type = _type;
		Grade = _grade;
		Index = i_index;
	}
}

/// <summary>
/// The save manager on the SuperManager: keeps every slot's save (one file a slot, plus one file
/// for the account's jewels, under Application.persistentDataPath), hides the hero and the game UI
/// on the title and puts the chosen slot back into them when "Town" is loaded from the title.
/// </summary>
public class PlayerInfo : Root_Common
{
	public int i_slotCount = 3;	// 슬롯 수. Title_select의 슬롯 수와 같다.

	// 저장되는 스킬 칸 수: UIManager.SkillTree의 14칸 (UISkillType 0..13).
	const int i_skillCount = (int)UISkillType.Skill_Fire;
	// 장비 칸 수: 반지, 지팡이, 목걸이 (ItemType_WearItem 순서).
	const int i_equipCount = 3;

	// 타이틀로 갈 때 감추는 게임 오브젝트들의 태그 (PlayerControl.GOTitle과 같은 목록).
	static readonly string[] Str_settingDataTags = { "Player_", "PlayerCam", "UIManager", "SoundCenter", "SpawnCenter", "JoyStick_move" };

	class SlotData
	{
		public bool is_save;
		public int[] i_values = new int[System.Enum.GetValues(typeof(SM_SaveList)).Length];
		public int[] i_skillLV = new int[i_skillCount];
		public string Str_lastPlayTime = string.Empty;
		public List<SaveItem> List_bagItem = new List<SaveItem>();
		public SaveItem[] Item_equip = new SaveItem[i_equipCount];
	}

	SlotData[] Data_slots;
	int i_jewel;	// 계정 전체의 보석.
	int i_selectPlayerNumber;
	bool is_gamePlay;	// 슬롯으로 게임에 들어가 있는 동안 참.

	List<GameObject> GObj_settingData = new List<GameObject>();

	UIManager CS_uiManager;
	PlayerControl CS_player;

	public int SelectPlayerNumber
	{
		get { return i_selectPlayerNumber; }
		set { i_selectPlayerNumber = value; }
	}

	#region // 초기 셋팅.
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void Start_SettingData()
	{
		Data_slots = new SlotData[i_slotCount];
		for (int i = 0; i < i_slotCount; i++)
		{
			Data_slots[i] = new SlotData();
			Load_PlayerInfo(i);
		}
		Load_Jewel();

		// Start_info has just made the hero, the game UI and the managers; they are kept here
		// while they can still be found, and hidden until a slot is played.
		GObj_settingData.Clear();
		foreach (string _Str_tag in Str_settingDataTags)
		{
			GameObject _GObj_temp = GameObject.FindWithTag(_Str_tag);
			if (_GObj_temp != null && !GObj_settingData.Contains(_GObj_temp.transform.root.gameObject))
				GObj_settingData.Add(_GObj_temp.transform.root.gameObject);
		}
		SettingData_Enable(false);
	}

	// false: on the title, without hero and game UI. true: in the game with the selected slot.
	public void SettingData_Enable(bool is_enable)
	{
		is_gamePlay = is_enable;
		foreach (GameObject _GObj in GObj_settingData)
			_GObj.SetActive(is_enable);
	}
	#endregion

	#region // 게임 시작: 선택한 슬롯을 불러온다.
	void OnLevelWasLoaded(int i_level)
	{
		// Title_menu.GamePlay loads "Town" for the chosen slot; later "Town" loads come from play.
		if (!is_gamePlay && Application.loadedLevelName == "Town")
			StartCoroutine(GamePlay_Setting());
	}

	IEnumerator GamePlay_Setting()
	{
		SettingData_Enable(true);

		if (CS_uiManager == null)
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
		if (CS_player == null)
			CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();

		// Before the hero's first frame, so no idle-recovery timer is running when it is reset.
		CS_uiManager.Init_Prev_CharData();
		// One frame, so the hero's and the UI's Start have found their managers first.
		yield return null;

		SlotData _data = Data_slots[SelectPlayerNumber];

		// A hero that died before going to the title comes back alive.
		if (!CS_player.Char_playState)
			CS_player.PlayerState(true);

		// 캐릭터 속성(0 불, 1 얼음, 2 번개)의 스킬트리.
		CS_uiManager.SkillTreeSetting(UISkillType.Skill_Fire + _data.i_values[(int)SM_SaveList.SkillType]);
		CS_uiManager.Skill_Init_start();
		for (int i = 0; i < i_skillCount; i++)
		{
			if (_data.i_skillLV[i] > 0)
				CS_uiManager.SkillUpgrade_start((UISkillType)i, _data.i_skillLV[i]);
			else
				CS_uiManager.Skill_Active_init((UISkillType)i);
		}

		CS_uiManager.CharAbility_LV = _data.i_values[(int)SM_SaveList.LV];
		CS_uiManager.CharEnergy_EXP = _data.i_values[(int)SM_SaveList.Exp];
		CS_uiManager.CharSkillPoint = _data.i_values[(int)SM_SaveList.SkillPoint];
		CS_uiManager.CharAbility_Gold = _data.i_values[(int)SM_SaveList.Gold];
		CS_uiManager.CharAbillity_AddBag = _data.i_values[(int)SM_SaveList.AddBag];
		CS_uiManager.CharAbillity_GoldDouble = _data.i_values[(int)SM_SaveList.GoldDouble];
		CS_uiManager.CharAbillity_DungeonKey = _data.i_values[(int)SM_SaveList.DungeonKey];
		CS_uiManager.CharAbillity_ADViewCount = _data.i_values[(int)SM_SaveList.ADViewCount];
		CS_uiManager.LastHaveSeen = _data.i_values[(int)SM_SaveList.LastSceneIndex];
		CS_uiManager.DeathCount = _data.i_values[(int)SM_SaveList.DeathCount];

		UIManager.CharAbillity_Jewel = i_jewel;
		CS_uiManager.Jewel_View();

		CS_uiManager.PotionCenter_Init(UIUpdateType.HP, _data.i_values[(int)SM_SaveList.PotionHP]);
		CS_uiManager.PotionCenter_Init(UIUpdateType.MP, _data.i_values[(int)SM_SaveList.PotionMP]);

		CS_uiManager.Skill_Upgrade_start_LastCheck();
		// Rebuilds the exp and HP/MP bars a moment later, then calls CharItem_Load.
		CS_uiManager.InfoSet_CharEXP_Error();
	}

	// The slot's bag and equipment go to ItemEffect, which puts them in the bag and wears them.
	public void CharItem_Load()
	{
		SlotData _data = Data_slots[SelectPlayerNumber];

		List<SaveItem> _bag = new List<SaveItem>();
		foreach (SaveItem _item in _data.List_bagItem)
			_bag.Add(Copy_Item(_item));

		SaveItem[] _equip = new SaveItem[i_equipCount];
		for (int i = 0; i < i_equipCount; i++)
			_equip[i] = Copy_Item(_data.Item_equip[i]);

		GameObject.FindWithTag("Player_").GetComponent<ItemEffect>().ItemList_Load(_bag, _equip);
	}
	#endregion

	#region // 타이틀 슬롯 정보.
	public bool IS_SaveFileCheeck(int i_slot)
	{
		return Data_slots[i_slot].is_save;
	}

	public int Get_RecordPlayerInfo(int i_slot, SM_SaveList _key)
	{
		if (_key == SM_SaveList.Jewel)
			return i_jewel;
		return Data_slots[i_slot].i_values[(int)_key];
	}

	public string Get_RecordPlayerInfo_lastPlayTime(int i_slot)
	{
		return Data_slots[i_slot].Str_lastPlayTime;
	}
	#endregion

	#region // 저장.
	public void newCharSave(int i_charType)
	{
		SlotData _data = new SlotData();
		_data.is_save = true;
		_data.i_values[(int)SM_SaveList.SkillType] = i_charType;
		_data.i_values[(int)SM_SaveList.LV] = 1;
		// Base skills 1 and 2 start learned at level 1, as UIManager.Skill_Init sets them.
		_data.i_skillLV[(int)UISkillType.BaseSkill_1] = 1;
		_data.i_skillLV[(int)UISkillType.BaseSkill_2] = 1;

		Data_slots[SelectPlayerNumber] = _data;
		Save_PlayerInfo(SelectPlayerNumber);
	}

	public void Delete_PlayerInfo(int i_slot)
	{
		Data_slots[i_slot] = new SlotData();
		if (File.Exists(SlotPath(i_slot)))
			File.Delete(SlotPath(i_slot));
	}

	public void Record_PlayerInfo(int i_slot, SM_SaveList _key, int i_index, int i_value)
	{
		if (_key == SM_SaveList.Jewel)
		{
			Record_PlayerInfo_Jewel(i_value);
			return;
		}

		if (_key == SM_SaveList.SkillLV)
			Data_slots[i_slot].i_skillLV[i_index] = i_value;
		else
			Data_slots[i_slot].i_values[(int)_key] = i_value;

		Save_PlayerInfo(i_slot);
	}

	public void Record_PlayerInfo_Jewel(int i_value)
	{
		i_jewel = i_value;
		File.WriteAllText(JewelPath(), SM_SaveList.Jewel.ToString() + "=" + i_jewel.ToString() + "\n");

		// The playing slot's last play time moves on as well.
		if (Data_slots[SelectPlayerNumber].is_save)
			Save_PlayerInfo(SelectPlayerNumber);
	}

	public void SkillList_Save(int i_skill, int i_level)
	{
		Record_PlayerInfo(SelectPlayerNumber, SM_SaveList.SkillLV, i_skill, i_level);
	}

	// ItemEffect calls this whenever the bag or the equipment changes: the whole bag in order, and
	// the worn items by ItemType_WearItem (null for an empty slot).
	public void ItemList_Save(List<SaveItem> _bag, SaveItem[] _equip)
	{
		SlotData _data = Data_slots[SelectPlayerNumber];

		_data.List_bagItem.Clear();
		foreach (SaveItem _item in _bag)
			_data.List_bagItem.Add(Copy_Item(_item));

		for (int i = 0; i < i_equipCount; i++)
			_data.Item_equip[i] = i < _equip.Length ? Copy_Item(_equip[i]) : null;

		Save_PlayerInfo(SelectPlayerNumber);
	}
	#endregion

	#region // 파일.
	string SlotPath(int i_slot)
	{
		return Path.Combine(Application.persistentDataPath, "PlayerInfo_" + i_slot.ToString() + ".txt");
	}

	string JewelPath()
	{
		return Path.Combine(Application.persistentDataPath, "PlayerInfo_Jewel.txt");
	}

	// Lines of KEY=value by the SM_SaveList names; SkillLV_i for each skill, BagItem_i and
	// EquipItem_i as type,grade,index. Every save stamps the slot's last play time.
	void Save_PlayerInfo(int i_slot)
	{
		SlotData _data = Data_slots[i_slot];
		_data.is_save = true;
		_data.Str_lastPlayTime = System.DateTime.Now.ToString("yyyy.MM.dd HH:mm");

		List<string> _lines = new List<string>();
		foreach (SM_SaveList _key in System.Enum.GetValues(typeof(SM_SaveList)))
		{
			switch (_key)
			{
			case SM_SaveList.Jewel:	// 보석은 계정 파일에 저장.
				break;
			case SM_SaveList.PlayTime:
				_lines.Add(_key.ToString() + "=" + _data.Str_lastPlayTime);
				break;
			case SM_SaveList.SkillLV:
				for (int i = 0; i < i_skillCount; i++)
					_lines.Add(_key.ToString() + "_" + i.ToString() + "=" + _data.i_skillLV[i].ToString());
				break;
			default:
				_lines.Add(_key.ToString() + "=" + _data.i_values[(int)_key].ToString());
				break;
			}
		}
		for (int i = 0; i < _data.List_bagItem.Count; i++)
			_lines.Add("BagItem_" + i.ToString() + "=" + Item_ToString(_data.List_bagItem[i]));
		for (int i = 0; i < i_equipCount; i++)
		{
			if (_data.Item_equip[i] != null)
				_lines.Add("EquipItem_" + i.ToString() + "=" + Item_ToString(_data.Item_equip[i]));
		}

		File.WriteAllLines(SlotPath(i_slot), _lines.ToArray());
	}

	void Load_PlayerInfo(int i_slot)
	{
		if (!File.Exists(SlotPath(i_slot)))
			return;

		SlotData _data = Data_slots[i_slot];
		_data.is_save = true;

		foreach (string _Str_line in File.ReadAllLines(SlotPath(i_slot)))
		{
			int i_split = _Str_line.IndexOf('=');
			if (i_split < 0)
				continue;

			string _Str_key = _Str_line.Substring(0, i_split);
			string _Str_value = _Str_line.Substring(i_split + 1);
			string[] _Str_keys = _Str_key.Split('_');

			if (_Str_keys[0] == "BagItem")
				_data.List_bagItem.Add(Item_FromString(_Str_value));
			else if (_Str_keys[0] == "EquipItem")
				_data.Item_equip[int.Parse(_Str_keys[1])] = Item_FromString(_Str_value);
			else if (_Str_key == SM_SaveList.PlayTime.ToString())
				_data.Str_lastPlayTime = _Str_value;
			else if (_Str_keys[0] == SM_SaveList.SkillLV.ToString())
				_data.i_skillLV[int.Parse(_Str_keys[1])] = int.Parse(_Str_value);
			else
				_data.i_values[(int)System.Enum.Parse(typeof(SM_SaveList), _Str_key)] = int.Parse(_Str_value);
		}
	}

	void Load_Jewel()
	{
		if (!File.Exists(JewelPath()))
			return;

		foreach (string _Str_line in File.ReadAllLines(JewelPath()))
		{
			if (_Str_line.StartsWith(SM_SaveList.Jewel.ToString() + "="))
				i_jewel = int.Parse(_Str_line.Substring(SM_SaveList.Jewel.ToString().Length + 1));
		}
	}

	string Item_ToString(SaveItem _item)
	{
		return _item.Type.ToString() + "," + _item.Grade.ToString() + "," + _item.Index.ToString();
	}

	SaveItem Item_FromString(string _Str_value)
	{
		string[] _Str_parts = _Str_value.Split(',');
		return new SaveItem((ItemType)System.Enum.Parse(typeof(ItemType), _Str_parts[0]),
			(ItemGrade)System.Enum.Parse(typeof(ItemGrade), _Str_parts[1]),
			int.Parse(_Str_parts[2]));
	}

	SaveItem Copy_Item(SaveItem _item)
	{
		if (_item == null)
			return null;
		return new SaveItem(_item.Type, _item.Grade, _item.Index);
	}
	#endregion
}
