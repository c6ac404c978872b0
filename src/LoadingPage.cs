/*
 * Drives a loading overlay that hides itself on Awake. When a load is ordered, the Loading
 * coroutine shows the overlay, picks a background sprite and starts an asynchronous scene load
 * with activation held back. While the load runs it fills a progress bar, then finishes the bar
 * over time, waits one second and lets the scene activate. Afterwards it tries to find the
 * PlayerInfo component on the object tagged "SuperManager" if none is assigned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LoadingPage : Root_Common {

	public UISprite UI_BG;
    
    public string[] Str_bgName;
    public UISlider UI_loadingBar;
	public GameObject Gobj_enable;
	public Transform Trans_this;
	public PlayerInfo CS_superManager;
    public UISprite UI_loadingADView;
    
    void Awake()
    {
        Trans_this = transform;
        if (Gobj_enable == null)
        {         
            // Falls back to the first child as the overlay root, so the prefab needs at least one
            // child when the field is unset.
            Gobj_enable = Trans_this.GetChild(0).gameObject;
        }
        Str_bgName = new string[2];
        Str_bgName[0] = "LOADING_bg1";
        Str_bgName[1] = "LOADING_bg2";
        Gobj_enable.SetActive(false);       
    }

    public void Order_Loading()
    {
        // Order_Loading always loads the "Town" scene.
        StartCoroutine(Loading("Town"));
    }

	public void Order_Loading_list(string Str_sceneName)
	{
		StartCoroutine(Loading(Str_sceneName.ToString()));
	}

	public void Init()
	{
		Gobj_enable.SetActive(false);
	}

	public IEnumerator Loading(string Str_name)
	{
        if (UI_loadingADView != null)
        {
            // The ad view is hidden only when loading "Title_select" and shown for any other
            // scene.
            if (Str_name.Equals("Title_select"))
                UI_loadingADView.enabled = false;
            else
                UI_loadingADView.enabled = true;
        }

		Gobj_enable.SetActive(true);
// 불러올 이미지 처리
        UI_BG.spriteName = Str_bgName[iRand(1)];
        // Yielding once lets the overlay and reset bar draw before the load begins.
        UI_loadingBar.value = 0;
        yield return null;
		
        AsyncOperation order = Application.LoadLevelAsync(  Str_name.ToString());
        // With activation held, Unity stops reporting progress at 0.9, so the wait below ends once
        // progress passes 0.8.
        order.allowSceneActivation = false;
		
        while ( order.progress <= 0.8f)
        {
            UI_loadingBar.value = order.progress;
            yield return null;
        }
        // The bar continues from the reported progress at one unit per second, so from 0.9 it
        // passes 1.0 after about 0.1 seconds.
        float f_barValue = order.progress; 
        while (f_barValue <= 1.0f)
        {
            UI_loadingBar.value = f_barValue;
           
            yield return null;
			f_barValue += Time.deltaTime; 
        }
        UI_loadingBar.value = 1;
        yield return new WaitForSeconds(1.0f);
        // The held scene activates only from this point on.
        order.allowSceneActivation = true;

		if(CS_superManager == null)
		{
			GameObject _GObj_superManager = GameObject.FindWithTag("SuperManager");
			if(_GObj_superManager != null)
			{
				CS_superManager = _GObj_superManager.GetComponent<PlayerInfo>();
			}
		}
    }
}
