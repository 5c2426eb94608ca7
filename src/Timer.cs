/*
 * Measures session time from Time.time and shows it as minutes:seconds, refreshing the label once
 * per elapsed second. Pausing freezes Time.timeScale, which also stops Time.time, and unpausing
 * restores it. onGameEnd stores the session length in TotalTime, and OnRevive resumes counting
 * from there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	public Text GameTimerUI;
	public float TotalTime = 0;
	float gameStartTime;
	int lastSecTick;
	private float lastTimeScale;
	private float defaultTimeScale;
	bool paused = true;
	// Use this for initialization
	void Start()
	{
		defaultTimeScale = Time.timeScale;
	}

	// Update is called once per frame
	void Update()
	{
		if (!paused)
		{
			// lastSecTick counts the whole seconds already shown, so the label is rebuilt about
			// once per second.
			if (Time.time - gameStartTime > lastSecTick)
			{
				lastSecTick++;
				int seconds = Mathf.FloorToInt(Time.time - gameStartTime);

				int minutes = Mathf.FloorToInt(seconds / 60f);
				string secondsText = (seconds % 60).ToString();
				// For example, 65 s gives "1:05".
				GameTimerUI.text = minutes.ToString() + ":" + (secondsText.Length < 2 ? "0" + secondsText : secondsText);
			}
		}
	}

	public void slowMotion()
	{
		
	}
	public void onGameStarted()
	{
		lastSecTick = 0;
		gameStartTime = Time.time;
		paused = false;

	}

	public void OnRevive()
	{
		this.onGameStarted();
		// Shifting the start back by TotalTime makes the elapsed time continue from the previous
		// session's total.
		this.gameStartTime -= TotalTime;
	}

	public void onPause()
	{
		paused = true;
		lastTimeScale = Time.timeScale;
		Time.timeScale = 0f;
	}
	public void onUnpause()
	{
		paused = false;
		Time.timeScale = lastTimeScale;
	}
	public void onGameEnd()
	{
		paused = true;
		Time.timeScale = defaultTimeScale;
		TotalTime = Time.time - gameStartTime;
	}
	public float GetSessionTime()
	{
		return Time.time - gameStartTime;
	}
}
