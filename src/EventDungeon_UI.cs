/*
 * Drives the event dungeon overlay: a wave-number banner, a success or fail panel, and an enemy
 * count that can turn into a warning and then a fail countdown. Order(int) and Order(bool) show a
 * panel, and ViwerAnimation hides it after a delay. SpawnCount_Warning takes the live enemy count
 * and switches is_warning and is_dead, which keep the pulsing and countdown coroutines running.
 * When the 30-second countdown runs out, it sets is_play to false, fails the player and shows the
 * fail panel. Forcibly_End stops those coroutines and resets the state, and Order(int) clears it
 * when a new wave starts.
 */
using UnityEngine;
using System.Collections;

public class EventDungeon_UI : MonoBehaviour
{
    public GameObject GObj_Success, GObj_Fail;
    public UILabel UI_waveLV;
    GameObject GObj_waveLV;

    public UILabel UI_spawnEnemyCount;
    public UILabel UI_eventDungeon_Fail_TimeCount;

    public bool is_play;

    public PlayerControl CS_player;
    public UIManager CS_uiManager;

    /// <summary>
    /// Enemy-count thresholds set in Start: at 70 the count starts warning, and at 100 the fail
    /// countdown begins.
    /// </summary>
    public int i_warningCount, i_deadCount;

    public bool is_warning, is_dead;

    /// <summary>
    /// Checked by each coroutine every frame; setting it true ends them, and the alarm coroutines
    /// then call Set_init.
    /// </summary>
    public bool is_forcibly_end;

    public bool Forcibly_End
    {
        set { is_forcibly_end = value; }
        get { return is_forcibly_end; }
    }

    void Start()
    {
        if (GObj_waveLV == null)
            GObj_waveLV = UI_waveLV.gameObject;

        i_warningCount = 70;
        i_deadCount = 100;

        Forcibly_End = false;
        is_play = true;

        Set_init();
    }

    /// <summary>
    /// Resets both alarm flags and hides their labels, puts is_play back to true, then hides all
    /// panels through Init.
    /// </summary>
    public void Set_init()
    {
        is_warning = false;
        UI_spawnEnemyCount.enabled = is_warning;

        is_dead = false;
        UI_eventDungeon_Fail_TimeCount.enabled = is_dead;

        is_play = true;

        Init();
    }

    void Init()
    {
        if (CS_player == null)
            CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();

        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

        
        GObj_Success.SetActive(false);
        GObj_Fail.SetActive(false);
        GObj_waveLV.SetActive(false);
    }

    /// <summary> i_waveLv = 몇 라운드인지 입력 </summary>
    public void Order(int i_waveLV)
    {
        if (Forcibly_End)
            Forcibly_End = false;

        GObj_Success.SetActive(false);
        GObj_Fail.SetActive(false);

        UI_waveLV.text = string.Empty + i_waveLV;
        GObj_waveLV.SetActive(true);

        // Hides the wave banner again after about one second.
        StartCoroutine(ViwerAnimation(1f));
    }

    public void Order(bool is_success)
    {
        GObj_waveLV.SetActive(false);
        GObj_Success.SetActive(is_success);
        GObj_Fail.SetActive(!is_success);

        StartCoroutine(ViwerAnimation(2f));
    }

    /// <summary>UI 뷰어 애니메이션에 기준점을 주기 위해서 값을 받음.</summary>
    IEnumerator ViwerAnimation(float f_time)
    {
        while (true)
        {
            f_time -= Time.deltaTime;

            if (f_time <= 0.000f)
                break;

            yield return null;
        }

        // After a failed run is_play is false, so the full reset runs and the dungeon can be
        // played again; otherwise only the panels are hidden.
        if (!is_play)
            Set_init();
        else
            Init();
    }

    /// <summary>이벤트 던전에서 스폰되는 적 카운트 넘겨주기</summary>
    public void SpawnCount_Warning(int i_count)
    {
		if (!is_play || Forcibly_End)
			return;

		UI_spawnEnemyCount.text = i_count.ToString();
		
		// Counts of 0 or below match none of the branches and only update the text. Example: 50
		// keeps the plain label, 80 starts the orange pulse, and 120 starts the red pulse and the
		// countdown.
		if (i_count > 0 && i_count < i_warningCount)
		{
			if (is_warning)
			{
				is_warning = false;
				UI_spawnEnemyCount.enabled = is_warning;
			}

			if (is_dead)
			{
				is_dead = false;
				UI_eventDungeon_Fail_TimeCount.enabled = is_dead;
			}
		}
		else if (i_count >= i_warningCount && i_count < i_deadCount)
		{
			if (is_dead)
			{
				is_dead = false;
				UI_eventDungeon_Fail_TimeCount.enabled = is_dead;
			}

			if (!is_warning)
			{
				is_warning = true;
				UI_spawnEnemyCount.enabled = is_warning;

				// The flag is raised before the coroutine starts, so repeated calls within the
				// warning range start it only once.
				StartCoroutine(EventDungeon_UI_Warning());
			}
		}
		else if (i_count >= i_deadCount)
		{
			// Dropping is_warning ends the orange pulse loop, so only the red pulse writes the
			// label colour.
			if (is_warning)
				is_warning = false;

			if (!is_dead)
			{
				is_dead = true;
				UI_spawnEnemyCount.enabled = is_dead;
				UI_eventDungeon_Fail_TimeCount.enabled = is_dead;

				StartCoroutine(EventDungeon_UI_Dead());
			}
		}
	}

	IEnumerator EventDungeon_UI_Warning()
	{
		Color _color = new Color(255f/255f, 164f/255f, 0f/255f, 255f/255f);
		float _f_value = 0f;
		float _f_state = 1f;


		while (is_warning)
		{
			if (Forcibly_End)
				break;

			UI_spawnEnemyCount.color = Color.Lerp(Color.white, _color, _f_value);

			// _f_value swings between 0 and 1 at one unit per second, so one full
			// white-orange-white cycle takes about two seconds.
			_f_value += _f_state * Time.deltaTime;

			if (_f_value >= 1f || _f_value <= 0f)
				_f_state *= -1f;


			yield return null;
		}

		if (Forcibly_End)
			Set_init();
	}

	IEnumerator EventDungeon_UI_Dead()
	{
		StartCoroutine(EventDungeon_UI_Dead_Count());

		float _f_value = 0f;
		float _f_state = 1f;


		while (is_dead)
		{
			if (Forcibly_End)
				break;

			UI_spawnEnemyCount.color = Color.Lerp(Color.white, Color.red, _f_value);

			_f_value += _f_state * Time.deltaTime;

			if (_f_value >= 1f || _f_value <= 0f)
				_f_state *= -1f;


			yield return null;
		}

		if (Forcibly_End)
			Set_init();
	}

	IEnumerator EventDungeon_UI_Dead_Count()
	{
		// The countdown restarts from 30 each time the count re-enters the dead range, because
		// leaving that range sets is_dead false and ends this loop.
		int i_limitCount = 30;

		UI_eventDungeon_Fail_TimeCount.text = i_limitCount.ToString();

		float f_time = 0f;

		while (is_dead)
		{
			if (Forcibly_End)
				break;

			f_time += Time.deltaTime;

			// Ticks once per whole second of accumulated time; the leftover fraction is dropped
			// when f_time is reset to 0.
			if (f_time >= 1f)
			{
				f_time = 0f;
				i_limitCount--;

				UI_eventDungeon_Fail_TimeCount.text = i_limitCount.ToString();

				if (i_limitCount <= 0)
				{
					is_play = false;
					break;
				}
			}


			yield return null;
		}

		// Reached after the timer hits 0: the player is failed, the fail panel is shown and the
		// boss summoner's EventDungeon is stopped. Order(false) later restores is_play through the
		// Set_init call in ViwerAnimation.
		if (!is_play)
		{
            UI_spawnEnemyCount.color = Color.red;

            CS_player.EventDungeonFail();
            Order(false);

            GameObject.FindWithTag("Enemy_BossSummoner").GetComponent<EventDungeon>().ThisPlay = false;
        }

		if (Forcibly_End)
			Set_init();
	}
}
