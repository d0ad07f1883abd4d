/*
 * Sets gameManagerInsta, through which the panels reach the other parts, and loads the saved data
 * on Awake; Start applies the saved sound setting and calls ShowTuiJianGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public static GameManager gameManagerInsta;

	public SoundManager soundManager;

	public GamePanel gamePanel;

	public StartPanel startPanel;

	public TuiJianGame tuiJianGame;

	public Text promptText;

	public bool isEditMode;

	private float promptHideTime;

	private void Awake()
	{
		gameManagerInsta = this;
		CommonDefine.LoadData();
	}

	private void Start()
	{
		soundManager.RefreshSoundButton(CommonDefine.IsOpenSound());
		tuiJianGame.ShowTuiJianGame();
	}

	private void Update()
	{
		if (promptHideTime > 0f)
		{
			promptHideTime -= Time.deltaTime;
			if (promptHideTime <= 0f)
			{
				promptText.gameObject.SetActive(value: false);
			}
		}
	}

	public void ShowPromptText(string text, bool isAutoHide)
	{
		promptText.text = text;
		promptText.gameObject.SetActive(value: true);
		// Auto-hide starts a 2 second countdown that Update runs down in frame time; 0 leaves the
		// text up.
		promptHideTime = isAutoHide ? 2f : 0f;
	}
}
