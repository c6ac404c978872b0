using UnityEngine;
using System.Collections;

public class Title_Story : MonoBehaviour
{
	public UISprite[] UI_image;	// 스토리 애니메이션.
	public bool is_click;	// 클릭 방지 변수.
	public Title_selectBtn[] CS_charWindowPlay;	// Play버튼.

	public int i_playIndex;	// 선택한 슬롯.

	public bool is_story;	// 스킵을 선택했을 경우 취소된다.

	/// <summary>
	/// Time left on the current story page; each page resets it to 10.
	/// </summary>
	public float f_delayTime = 1;	// 기본 딜레이 무조건 1초.


	#region // 초기 셋팅.
	public void Init(int i_index)
	{
		is_story = true;	// 스토리 창이 재생되게 한다.
		i_playIndex = i_index;	// Play버튼 번호 저장.
		StartCoroutine(StoryMode_Animation());	// 스토리 창을 실행시킨다.
	}
	#endregion

	#region // 버튼 기능.
	
	// page link.
	void OnClick()
	{
		if (!is_click) // 클릭 방지
		{	
			is_click = true;
			StartCoroutine(ClickDelay());
		}
	}
	
	IEnumerator ClickDelay()
	{
		// Each accepted click cuts one second from the current page, e.g. 10 seconds become 9.
		f_delayTime--;	// 화면 클릭하면, 남은 시간이 1초 줄어든다.

		float _f_time = 0;

		while (is_story) 
		{
			_f_time += Time.deltaTime;
			yield return null;
			// Accepts at most one click per 0.3 seconds; the wait also ends at once when the story
			// is skipped.
			if (_f_time >= 0.3f) // 0.3초의 클릭 가능.
			{	
				break;
			}
		}

		is_click = false;	// 클릭 방지가 풀린다.
	}
	#endregion

	#region // 스토리 애니메이션.

	IEnumerator StoryMode_Animation()
	{
		ImageView(0, false);	// 이미지를 끈다.
		ImageView(1, false);	// 이미지를 끈다.
		
		// Each of the three story pages lasts up to 10 seconds unless clicks shorten it.
		f_delayTime = 10;

		if (!UI_image[2].enabled) {	// 글귀 이미지가 활성화 되어있지 않을 경우.
			UI_image[2].enabled = true;	// 글귀 이미지를 활성화 시켜준다.
		}
		UI_image[2].spriteName = "txt_story_1";	// 글귀 이미지를 바꿔준다.

		yield return StartCoroutine(TimeDelay());	// 글귀 이미지를 사용 시간.

		ImageView(0, true);	// 이미지를 켠다.
		
		f_delayTime = 10;

		if (!UI_image[2].enabled) {	// 글귀 이미지가 활성화 되어있지 않을 경우.
			UI_image[2].enabled = true;	// 글귀 이미지를 활성화 시켜준다.
		}
		UI_image[2].spriteName = "txt_story_2";	// 글귀 이미지를 바꿔준다.

		yield return StartCoroutine(TimeDelay());	// 글귀 이미지를 사용 시간.
		
		ImageView(1, true);	// 이미지를 켠다.

		f_delayTime = 10;

		if (!UI_image[2].enabled) {	// 글귀 이미지가 활성화 되어있지 않을 경우.
			UI_image[2].enabled = true;	// 글귀 이미지를 활성화 시켜준다.
		}
		UI_image[2].spriteName = "txt_story_3";	// 글귀 이미지를 바꿔준다.
		
		yield return StartCoroutine(TimeDelay());	// 글귀 이미지를 사용 시간.

		// i_playIndex must be a valid index into CS_charWindowPlay; it comes from the slot passed
		// to Init.
		CS_charWindowPlay[i_playIndex].OnClick();	// 게임을 플레이한다.
	}

	IEnumerator TimeDelay()
	{
		// Once is_story is false this returns straight away, so the remaining pages pass without
		// waiting.
		while (is_story) 
		{
			f_delayTime -= Time.deltaTime;
			yield return null;

			if (f_delayTime <= 0) // 시간이 다 되면, 종료.
			{	
				break;
			}
		}
	}

	void ImageView(int i_index, bool is_enable)
	{
		UI_image[i_index].enabled = is_enable;	// 이미지를 활성화 시켜준다.
	}

	public IEnumerator GoPlay()
	{
		is_story = false;	// 스킵을 선택했으므로, 종료.
		// Waits about one frame before starting play.
		yield return new WaitForSeconds(Time.deltaTime);
		CS_charWindowPlay[i_playIndex].OnClick();	// 게임을 플레이한다.
	}
	#endregion
}
