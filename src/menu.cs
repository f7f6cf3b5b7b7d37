/*
 * Runs the main menu scene. Start writes first-run defaults into PlayerPrefs, then finds each menu
 * GUITexture by its scene object name, sizes it, and animates it into place with iTween tweens
 * whose delays stagger the entrance. Update turns a released left mouse button into a hit test
 * against every button's screen rectangle in MovementControl. Buttons that change scene go through
 * SetToActiveButton, which stores the scene name in loadLevelName and plays a short scale pulse.
 * The pulse's completion callback, RequestToLoadLevel, then loads that scene. The other buttons
 * start their external action at once.
 */
using System.Collections;
using UnityEngine;

public class menu : MonoBehaviour
{
    private GUITexture menuBg;

    private GUITexture title;

    private GUITexture playBtn;

    private GUITexture settingsBtn;

    private GUITexture rateUsBtn;

    private GUITexture lBoard;

    private GUITexture achivements;

    private GUITexture google;

    private GUITexture parking;

    private GUITexture dlogo;

    private GUITexture store;

    private GUITexture notSignedIn;

    public Texture2D GsignedIn;

    private GUITexture moregames;

    private GUITexture box;

    private GUITexture removeAd;

    private GUITexture googleSignIn;

    private bool mgamesclicked;

    private bool rateUsclicked;

    public Color selectedOverColor;

    public GUIStyle mgames;

    private GameObject tweenObject;

    /// <summary>
    /// Scene name passed from SetToActiveButton to RequestToLoadLevel; it stays empty until a
    /// scene-changing button is released.
    /// </summary>
    private string loadLevelName = string.Empty;

    /// <summary>
    /// Static, so it keeps its value across scene loads and counts how many times this menu's Start
    /// has run in the session.
    /// </summary>
    public static int showedtimes = 0;

    /// <summary>
    /// Target positions in viewport coordinates, where 0 to 1 spans the screen. Start reads only
    /// one axis from each, so each tween moves its element along that axis and keeps the element's
    /// scene value on the other.
    /// </summary>
    private Vector3 _playPos = new Vector3(0.7f, 0.54f, 2f);

    private Vector3 _titlePos = new Vector3(0.585f, 0.72f, 1f);

    private Vector3 _parkPos = new Vector3(0.145875f, 0.7f, 1f);

    private Vector3 _dlogPos = new Vector3(0.145875f, 0.8f, 1f);

    private Vector3 _settingsPos = new Vector3(0.7f, 0.43f, 0f);

    private Vector3 _mGamesPos = new Vector3(0.7f, 0.2f, 0f);

    private Vector3 _achivementsPos = new Vector3(0.01f, 0.85f, 1f);

    private Vector3 _lBoardsPos = new Vector3(0.12f, 0.851f, 1f);

    private Vector3 _googlePos = new Vector3(0.09f, 0.8f, 1f);

    private Vector3 _storePos = new Vector3(0.7f, 0.32f, 1f);

    private Vector3 _noadPos = new Vector3(0.88f, 0.85f, 1f);

    private Vector3 _boxpos = new Vector3(0.4f, 0.05f, 0f);

    private Vector3 _removeAdPos = new Vector3(0.6f, 0.06f, 1f);

    private Vector3 _googleSignPos = new Vector3(0.77f, 0.06f, 1f);

    private bool nowShowBtn;

    private void Start()
    {
        // Each HasKey guard writes a default only when the key is missing, so saved unlocks,
        // purchases and progress are never reset by opening the menu. These flags are stored as
        // the strings "false"/"true", so they have to be read back with GetString.
        if (!PlayerPrefs.HasKey(gameEnum.Bus2unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Bus2unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.Bus3unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Bus3unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.Bus4unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Bus4unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.Bus5unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Bus5unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.NoAds))
        {
            PlayerPrefs.SetString(gameEnum.NoAds, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked))
        {
            // Level progress is seeded to 1, not 0.
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
        }

        if (!PlayerPrefs.HasKey(gameEnum.Score))
        {
            PlayerPrefs.SetInt(gameEnum.Score, 0);
        }

        if (!PlayerPrefs.HasKey(gameEnum.gplusclicked))
        {
            PlayerPrefs.SetString(gameEnum.gplusclicked, "false");
        }

        showedtimes++;
        // GameObject.Find matches the exact name and returns null for missing or inactive objects,
        // so each name below must exist and be active or the .guiTexture access throws.
        menuBg = GameObject.Find("MenuBg").guiTexture;
        // Stretches the background to the full screen in pixels.
        menuBg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        playBtn = GameObject.Find("PlayBtn").guiTexture;
        SetToScaleController(playBtn);
        settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
        SetToScaleController(settingsBtn);
        rateUsBtn = GameObject.Find("rateUs").guiTexture;
        SetToScaleController(rateUsBtn);
        store = GameObject.Find("store").guiTexture;
        SetToScaleController(store);
        moregames = GameObject.Find("mgames").guiTexture;
        SetToScaleController(moregames);
        title = GameObject.Find("Title").guiTexture;
        SetToScaleController(title);
        removeAd = GameObject.Find("RemoveAd").guiTexture;
        SetToScaleController(removeAd);
        googleSignIn = GameObject.Find("GoogleSign").guiTexture;
        SetToScaleController(googleSignIn);
        lBoard = GameObject.Find("lBoard").guiTexture;
        SetToScaleController(lBoard);
        achivements = GameObject.Find("Achivements").guiTexture;
        SetToScaleController(achivements);
        google = GameObject.Find("Google").guiTexture;
        // These two are sized from the screen width instead of ScaleController. Screen.width / 23
        // is integer division, so at 1280 px wide the google height is 55, not 55.65. The box is
        // 1280 / 4.25 ≈ 301.2 wide and 320 tall.
        google.pixelInset = new Rect(0f, 0f, Screen.width / 5f, Screen.width / 23);
        box = GameObject.Find("box").guiTexture;
        box.pixelInset = new Rect(0f, 0f, Screen.width / 4.25f, Screen.width / 4);
        // The entrance is ordered by the delays: title and background first, then play at 1 s, box
        // at 1 s, settings at 1.2 s, store at 1.5 s, more games at 1.8 s, remove ads at 2 s and
        // rate us at 2.2 s.
        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2f, "easetype", "easeincubic"));
        iTween.ScaleTo(title.gameObject,
            iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1f, "delay", 0f, "easetype", "easeOutElastic"));
        iTween.MoveTo(title.gameObject,
            iTween.Hash("y", _titlePos.y, "time", 1f, "delay", 0f, "easetype", "easeOutElastic"));
        iTween.MoveTo(playBtn.gameObject,
            iTween.Hash("y", _playPos.y, "time", 1.2f, "delay", 1f, "easetype", "easeOutQuint"));
        iTween.MoveTo(moregames.gameObject,
            iTween.Hash("y", _mGamesPos.y, "time", 1.2f, "delay", 1.8f, "easetype", "easeOutQuint"));
        iTween.MoveTo(settingsBtn.gameObject,
            iTween.Hash("y", _settingsPos.y, "time", 1f, "delay", 1.2f, "easetype", "easeOutQuint"));
        iTween.MoveTo(removeAd.gameObject,
            iTween.Hash("y", _removeAdPos.y, "time", 1f, "delay", 2f, "easetype", "easeOutExpo"));
        // The rate-us button slides horizontally to _noadPos.x, while the others move vertically.
        iTween.MoveTo(rateUsBtn.gameObject,
            iTween.Hash("x", _noadPos.x, "time", 0.8f, "delay", 2.2f, "easetype", "easeOutQuint"));
        iTween.MoveTo(store.gameObject,
            iTween.Hash("y", _storePos.y, "time", 1f, "delay", 1.5f, "easetype", "easeOutQuint"));
        iTween.MoveTo(box.gameObject, iTween.Hash("y", _boxpos.y, "time", 0.5f, "delay", 1f, "easetype", "easeOutQuint"));
        iTween.FadeTo(menuBg.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2f, "easetype", "easeincubic"));
        // Called after every menu texture has been found and set up, with the menu page
        // identifier.
        gameConfigs.mee.runActions(gameConfigs.MENU_page);
    }

    /// <summary>
    /// Rebuilds the pixel inset at offset 0,0 from the texture's current width and height via
    /// ScaleController.scaledRect. The current size is the input, so a second call on the same
    /// texture would start from the already adjusted size.
    /// </summary>
    private void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset = ScaleController.scaledRect(0f, 0f, guiObject.pixelInset.width,
            guiObject.pixelInset.height);
    }

    private void Update()
    {
        // Escape, or left arrow in the editor, only writes a log line; nothing quits here.
        if (Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
        {
            Debug.Log("Do yo Want to Quit the game");
        }

        // Reacts on release, not on press. On touch devices Unity simulates the mouse from the
        // first touch by default.
        if (Input.GetMouseButtonUp(0))
        {
            MovementControl(Input.mousePosition);
        }
    }

    /// <summary>
    /// Each button is tested in its own if, so a point inside overlapping rectangles would trigger
    /// several actions at once. GetScreenRect and Input.mousePosition both use pixels with the
    /// origin at the bottom left.
    /// </summary>
    private void MovementControl(Vector2 position)
    {
        if (playBtn.GetScreenRect().Contains(position))
        {
            // The real destination goes into the static Loading.levelName, and then the scene
            // named Loading is requested.
            Loading.levelName = "TruckSelection";
            SetToActiveButton(playBtn.gameObject, "Loading");
        }

        if (settingsBtn.GetScreenRect().Contains(position))
        {
            SetToActiveButton(settingsBtn.gameObject, "settingsnew");
        }

        if (store.GetScreenRect().Contains(position))
        {
            SetToActiveButton(store.gameObject, "Store");
        }

        if (moregames.GetScreenRect().Contains(position))
        {
            Debug.Log("moregames>>");
            GameConfigs2015.moreGames();
        }

        if (removeAd.GetScreenRect().Contains(position))
        {
            Debug.Log("Remove Ads");
            // Buys the first SKU in MTSInApps.Instance.allSkus, so that list must hold at least
            // one entry when this runs.
            GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[0]);
        }

        if (rateUsBtn.GetScreenRect().Contains(position))
        {
            // Opens the game's store listing through the system URL handler.
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.mtsgames.airportsimulatorcitybus&hl=en");
        }
    }

    /// <summary>
    /// loadLevelName is set before the tweens start because the completion callback reads it. A
    /// second press before the pulse ends overwrites it, so the last button pressed decides the
    /// scene. The first tween scales toward -0.02 after 0.1 s. The second returns to 0 after 0.2 s
    /// and, after its 0.1 s run, calls RequestToLoadLevel on this object, so the load comes about
    /// 0.3 s after the release.
    /// </summary>
    private void SetToActiveButton(GameObject gObject, string loadLevel)
    {
        loadLevelName = loadLevel;
        iTween.ScaleTo(gObject,
            iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.1f, "delay", 0.1f, "easetype", "easeInOutQuart"));
        iTween.ScaleTo(gObject,
            iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0.2f, "easetype", "easeInOutQuart", "onComplete",
                "RequestToLoadLevel", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// iTween calls this by its string name through SendMessage, so renaming it stops the scene
    /// loads without a compile error.
    /// </summary>
    private void RequestToLoadLevel()
    {
        Application.LoadLevel(loadLevelName);
    }

    private void OnGUI()
    {
        StartCoroutine(showBtn());
    }

    private IEnumerator showBtn()
    {
        yield return new WaitForSeconds(1.5f);
        nowShowBtn = true;
    }
}
