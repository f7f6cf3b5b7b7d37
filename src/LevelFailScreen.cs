/*
 * Runs the level-fail overlay: Start finds four GUITexture objects by scene name and rescales each
 * through ScaleController. Update then tests a released left click against the three button rects,
 * and Escape (or Left Arrow in the editor) against leaving to TruckSelection. Every exit sets
 * Time.timeScale back to 1 and clears JControlledCar.levelfail before loading the next scene.
 */
using System;
using UnityEngine;

public class LevelFailScreen : MonoBehaviour
{
	private GUITexture Bg;
	private GUITexture homeBtn;
	private GUITexture mgameBtn;
	private GUITexture retryBtn;
	private void Start()
	{
        this.Bg = GameObject.Find("LevelFailBg").guiTexture;
        this.SetToScaleController(this.Bg);
        this.homeBtn = GameObject.Find("LevelFailHome").guiTexture;
        this.SetToScaleController(this.homeBtn);
        this.mgameBtn = GameObject.Find("LevelFailMgame").guiTexture;
        this.SetToScaleController(this.mgameBtn);
        this.retryBtn = GameObject.Find("LevelFailRetry").guiTexture;
        this.SetToScaleController(this.retryBtn);
	}
	public void ShowAd()
	{
		// The 0.1 second delay is done with Invoke, so DisplayAd runs on a later frame.
		Invoke("DisplayAd", 0.1f);
	}
	private void DisplayAd()
	{
		Debug.Log("Displaying ads");
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	}
	private void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			this.MovementControl(Input.mousePosition);
		}
		if (Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
		{
			Time.timeScale = 1f;
			JControlledCar.levelfail = false;
            Application.LoadLevel("TruckSelection");
		}
	}
	private void SetToScaleController(GUITexture guiObject)
	{
		// Keeps the texture's width and height but moves the inset origin to 0,0 before scaling.
		guiObject.pixelInset = ScaleController.scaledRect(0f, 0f, guiObject.pixelInset.width, guiObject.pixelInset.height);
	}
	private void MovementControl(Vector2 position)
	{
		// The three checks are independent ifs, so a click inside overlapping rects triggers each
		// matching action.
		if (this.mgameBtn.GetScreenRect().Contains(position))
		{
			GameConfigs2015.moreGames();
		}
		if (this.homeBtn.GetScreenRect().Contains(position))
		{
			Time.timeScale = 1f;
			JControlledCar.levelfail = false;
            Application.LoadLevel("Menu");
		}
		if (this.retryBtn.GetScreenRect().Contains(position))
		{
			Time.timeScale = 1f;
			newsmoothfollow.showbtns = false;
			JControlledCar.levelfail = false;
			// Retry reloads whichever scene is currently loaded.
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
