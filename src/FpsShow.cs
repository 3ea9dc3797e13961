/*
 * Shows frames per second by counting frames in half-second windows of unscaled time and doubling
 * the count, so 30 frames in one window displays 60. Whether it shows at all is read from config
 * once, in Awake.
 */
using Assets.Scripts.lib.publicTools;
using game.common.config;
using UnityEngine;
using UnityEngine.UI;
public class FpsShow : MonoBehaviour
{
	private bool SHOW_FPS = true;
	private Text text = null;
	private double checkTime = 0;
	private float fps = 0;

	void Awake()
	{
		text = PublicTools.FindChild(gameObject, "Text_fps").GetComponent<Text>();
		SHOW_FPS = ConfigurationData.Instance.isShowFps == 1;
		text.gameObject.SetActive(SHOW_FPS);
	}

	void Start()
	{
		if(SHOW_FPS)
		{
			text.text = string.Empty;
			checkTime = Time.unscaledTime + 0.5;
		}
	}

	void Update()
	{
		if(SHOW_FPS)
		{
			fps ++;
			if(Time.unscaledTime >= checkTime)
			{
				text.text = (fps * 2).ToString();
				fps = 0;
				checkTime = Time.unscaledTime + 0.5;
			}
		}
	}
}
