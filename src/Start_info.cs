using UnityEngine;

public class Start_info : Root_Common 
{
	public Transform[] Trans_starts;	// 전체 세션에 필요한 오브젝트.
	public Transform[] Trans_datas;	// 전체 세션에 필요한 데이터.

	private GameObject GObj_initCheck;

	void Awake()
	{
		GObj_initCheck = GameObject.FindWithTag("SuperManager");	// 슈퍼매니저가 있는지 체크한다.

		// Setup runs only when no SuperManager exists, so returning to this scene does not
		// duplicate the managers or data objects.
		if (GObj_initCheck == null) 
		{	// 만약 없다면 초기화 정보 시작.
			foreach(Transform _trans in Trans_starts)
			{
				Instantiate(_trans);
			}
			foreach(Transform _trans in Trans_datas)
			{
				Instantiate(_trans);
			}
			// This must follow the instantiation loops, because it looks up the SuperManager that
			// they create.
			GameObject.FindWithTag("SuperManager").GetComponent<PlayerInfo>().Start_SettingData();
		}
	}
}
