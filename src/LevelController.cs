/*
 * Runs one level: Start draws distinct random object numbers for the scroll-view buttons, dresses
 * them for the chosen mode, shows the storyboard and starts a once-a-second countdown. Taps on
 * numbered scene objects are matched against the drawn set; each match sparkles, tweens the object
 * and its box away and earns 10 coins. DestroyBoxButton then drops found boxes from the shared
 * tables, and an empty box table ends the level with a score board, while a run-out countdown ends
 * it with game over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelController : MonoBehaviour
{
		public int number_of_objects;		
		private GameObject[] scrollview_btns;
		private UISprite[] level_objects;	
		/// <summary>
		/// Pool of numbers not yet drawn, filled with 1 to number_of_objects.
		/// </summary>
		private List<int> uniqueNumbers;
		/// <summary>
		/// Drawn numbers in button order; it never shrinks, so found objects stay listed and are
		/// screened out through hashtable_btns.
		/// </summary>
		private List<int> finishedList;	
	
		private List<GameObject> obj_to_destroy;
		/// <summary>
		/// Maps an object number to its button's parent box; entries leave as objects are found,
		/// and an empty table means the level is cleared.
		/// </summary>
		private Hashtable hashtable_btns;
		/// <summary>
		/// Maps an object number to its scene sprite, which the hint uses to place its particle.
		/// </summary>
		private Hashtable hashtable_objects;
		public GameObject hint_block_box;
		public GameObject object_particle;
		public GameObject hint_particle;
		private GameObject timer;
		public float timer_dec_sec;
		private int time = 120;
		private int minutes;
		private int seconds;
		private int fraction;
		public GameObject wrong_tap_image;		
		public int num_of_wrong_taps;
		private GameObject obj_clone;	
		/// <summary>
		/// Static, so the count carries across instances; it wraps to zero on reaching
		/// num_of_wrong_taps.
		/// </summary>
		private static int wrong_tap_count = 0;
		private GameObject obj_box;
		private int coins_gained;
		private int total_time_sec;
		public int win_bonus;
		
	// Use this for initialization
	void Start ()
	{
		uniqueNumbers = new List<int>();
		finishedList = new List<int>();		
		obj_to_destroy = new List<GameObject>();
		hashtable_btns = new Hashtable();
		hashtable_objects = new Hashtable();
		total_time_sec = (int)timer_dec_sec;
		Singleton<GameManager>.Instance.player.wrongTapCount = 0;

		scrollview_btns = GameObject.FindGameObjectsWithTag("ImageButton");
		level_objects = GameObject.FindGameObjectWithTag("Objects").GetComponentsInChildren<UISprite>();
		timer = GameObject.FindGameObjectWithTag("Timer");
		// Must run before CheckGamePlayMode, which reads finishedList to name the sprites.
		GenerateRandomBtnList();
		CheckGamePlayMode();	
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StoryBoard);
		GameObject.FindGameObjectWithTag("StoryBoard").SendMessage("HideStoryBoard", SendMessageOptions.RequireReceiver);
		InvokeRepeating("StartTimer", 6.1f, 1.0f);
		
	}
	
	/// <summary>
	/// With time at 120 it shows 02:00, and at 65 it shows 01:05. At 0 the label is left unchanged,
	/// and the tick that sees -1 stops the timer, pays the coins gained, awards 2.41 experience per
	/// coin and pushes game over.
	/// </summary>
	private void StartTimer()
	{
		minutes = time / 60;
		seconds = time % 60;
		
		if (time > 0)
		{
			timer.GetComponent<UILabel>().text = string.Format( "{0:00}:{1:00}", minutes, seconds);
		}
		else if(time < 0)
		{
			CancelInvoke("StartTimer");
			Singleton<GameManager>.Instance.player.SetCoinsValue(coins_gained);
			Singleton<GameManager>.Instance.player.SetExpValue(coins_gained * 2.41f);
			//show level game over menu
			Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.GameOver);
		}
		time--;
	}
	
	/// <summary>
	/// Draws one distinct number per button without replacement, so number_of_objects must be at
	/// least the button count or the draw indexes an empty list; for example, 10 objects and 6
	/// buttons give six distinct values from 1 to 10.
	/// </summary>
	public void GenerateRandomBtnList()
	{
		for(int i=1; i<=number_of_objects; i++)
		{
			uniqueNumbers.Add(i);
		}
		
		for(int i=0; i< scrollview_btns.Length;i++)
		{
			int object_number = uniqueNumbers[UnityEngine.Random.Range(0, uniqueNumbers.Count)];
			finishedList.Add(object_number);
			uniqueNumbers.Remove(object_number);
		}
	}
	
	private void CheckGamePlayMode()
	{
		if(ModeSelection.selected_mode == ModeSelection.PlayMode.Picture)
		{
			SetRandomImages("btn_", false);			
		}
		else if(ModeSelection.selected_mode == ModeSelection.PlayMode.Silhouette)
		{
			SetRandomImages("btn_", true);
		}
		else if(ModeSelection.selected_mode == ModeSelection.PlayMode.Text)
		{
			SetRandomImages("text_",false);
		}
		else if(ModeSelection.selected_mode == ModeSelection.PlayMode.RandomSelection)
		{
			// The integer Random.Range excludes its upper bound, so this yields 1, 2 or 3.
			int random_mode = UnityEngine.Random.Range(1,4);

			if(random_mode == 1)
			{
				SetRandomImages("btn_", false);
			}
			if(random_mode == 2)
			{
				SetRandomImages("btn_", true);
			}
			if(random_mode == 3)
			{
				SetRandomImages("text_",false);
			}
		}
	}
	
	/*
	 Sets the random images to the Scrollview buttons.
	*/
	private void SetRandomImages(string str_prefix,bool is_silhouette_flag)
	{
		for(int i=0; i < scrollview_btns.Length;i++)
		{
			scrollview_btns[i].GetComponent<UISprite>().spriteName = str_prefix + finishedList[i];
			scrollview_btns[i].GetComponent<UISprite>().MakePixelPerfect();
			hashtable_btns.Add(finishedList[i], scrollview_btns[i].transform.parent.gameObject);
			// Number n maps to the n-th sprite found under the Objects tag, so that child order
			// must follow the numbering.
			hashtable_objects.Add(finishedList[i], level_objects[finishedList[i] - 1].gameObject);
			if(is_silhouette_flag)
			{
				scrollview_btns[i].GetComponent<UIWidget>().color = Color.black;
			}
		}
	}

	/// <summary>
	/// The tapped object's name must parse as an integer, and a number outside the drawn set counts
	/// as a wrong tap.
	/// </summary>
	public void ObjectsBtnCallBack(GameObject obj)
	{				
		if(finishedList.Contains(int.Parse(obj.name)))
		{			
			// An object already found is ignored, whether its box is still shrinking or gone.
			if(obj_to_destroy.Contains(obj) || !hashtable_btns.ContainsKey(int.Parse(obj.name))) return;
			obj_to_destroy.Add(obj);
			object_particle.transform.localPosition = obj.transform.localPosition;
			
			object_particle.particleEmitter.emit = true;
			Singleton<SoundManager>.Instance.PlaySparkleSound();
			obj.GetComponent<TweenScale>().PlayForward();
			obj_box = (GameObject)hashtable_btns[int.Parse(obj.name)];
			// DestroyBoxButton runs when this box's shrink tween ends and handles every object
			// queued so far.
			obj_box.GetComponent<TweenScale>().AddOnFinished(DestroyBoxButton);
			obj_box.GetComponent<TweenScale>().PlayForward();
			obj_box.GetComponent<TweenAlpha>().PlayForward();
			coins_gained += 10;
		}
		else
		{
			WrongClickCallBack();				
		}
	}
	
	public void WrongClickCallBack()
	{
		// Needs an active touch; the marker is placed at the first touch, converted to world space
		// by the Camera-tagged camera.
		wrong_tap_image.transform.position = GameObject.FindGameObjectWithTag("Camera").camera.ScreenToWorldPoint(Input.GetTouch(0).position);
		wrong_tap_image.GetComponent<TweenAlpha>().PlayForward();		
		++wrong_tap_count;  
		++Singleton<GameManager>.Instance.player.wrongTapCount;
		
		if(wrong_tap_count == num_of_wrong_taps)
		{
			wrong_tap_count = 0;
		}
	}
	
	public void DestroyBoxButton()
	{
		object_particle.particleEmitter.emit = false;
				
		// Several finds can queue before one tween ends; each queued box is destroyed and dropped
		// from both tables, and each schedules its own ResetScrollview.
		foreach(GameObject obj in obj_to_destroy)
		{			
			Destroy((GameObject)hashtable_btns[int.Parse(obj.name)]);		
			hashtable_btns.Remove(int.Parse(obj.name));
			hashtable_objects.Remove(int.Parse(obj.name));
			GameObject.FindGameObjectWithTag("Grid").GetComponent<UIGrid>().repositionNow = true;
			Invoke("ResetScrollview",1f);
		}		
		obj_to_destroy.Clear();
		
		if (hashtable_btns.Count == 0)
		{
			//show ScoreBoard
			ShowScoreBoard();
			//set level mode completion values
			SetLevelModeIconValues();					
		}
	}
	
	private void ResetScrollview()
	{
		GameObject.FindGameObjectWithTag("Grid").GetComponent<MyScrollView>().PreviousPage();
	}
	
	/// <summary>
	/// Records the mode the level was cleared in; for example, level 3 in Silhouette mode sets
	/// Level_3_Silhouette to True.
	/// </summary>
	private void SetLevelModeIconValues()
	{
		if (ModeSelection.selected_mode == ModeSelection.PlayMode.Picture)
		{
			PlayerPrefs.SetString("Level_" + SelectLevelController.level_index + "_Picture", "True");
		}
		else if(ModeSelection.selected_mode == ModeSelection.PlayMode.Silhouette)
		{
			PlayerPrefs.SetString("Level_" + SelectLevelController.level_index + "_Silhouette", "True");
		}
		else if(ModeSelection.selected_mode == ModeSelection.PlayMode.Text)
		{
			PlayerPrefs.SetString("Level_" + SelectLevelController.level_index + "_Text", "True");
		}
		else if(ModeSelection.selected_mode == ModeSelection.PlayMode.RandomSelection)
		{
			PlayerPrefs.SetString("Level_" + SelectLevelController.level_index + "_Random", "True");			
		}
	}
	
	private void ShowScoreBoard()
	{		
		CancelInvoke("StartTimer");		
		
		// A first clear pays 100 extra: with 6 finds, coins are 60 + win_bonus + 100, and
		// experience is 60 × 2.41 = 144.6.
		if(CheckFirstWin())
		{
			Singleton<GameManager>.Instance.player.SetCoinsValue(coins_gained + win_bonus + 100);
		}
		else
		{
			Singleton<GameManager>.Instance.player.SetCoinsValue(coins_gained + win_bonus);
		}
		Singleton<GameManager>.Instance.player.SetExpValue(coins_gained * 2.41f);		
		Singleton<GameManager>.Instance.player.SetTimeValue(time);			
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.ScoreBoard);
	}
	
	/// <summary>
	/// Returns true only the first time per level index, since it saves the LevelWin flag; a
	/// missing key reads as an empty string.
	/// </summary>
	private bool CheckFirstWin()
	{
		if(PlayerPrefs.GetString("LevelWin" + SelectLevelController.level_index) != "True")
		{
			PlayerPrefs.SetString("LevelWin" + SelectLevelController.level_index, "True");
			PlayerPrefs.Save();
			return true;
		}
		return false;		
	}
	
	public void HintBtnCallBack()
	{
		// Takes the first drawn number whose box still exists, so at least one object must still
		// be unfound.
		int pos = 0;
		while(!hashtable_btns.ContainsKey(finishedList[pos]))
		{
			pos = pos + 1;
		}
		
		GameObject obj = (GameObject)hashtable_objects[finishedList[pos]];
		
		hint_particle.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y + 60f , 0.0f);
		hint_particle.GetComponentInChildren<UnityEngine.ParticleEmitter>().emit = true;
		Singleton<SoundManager>.Instance.PlayHintSparkleSound();
		hint_block_box.GetComponent<UISprite>().fillAmount = 1f;	
		hint_block_box.collider.enabled = true;
		// The fill drains 0.0025 every 0.1 seconds, so a full box empties after about 400 ticks,
		// roughly 40 seconds, when NextHintTimer disables the collider.
		InvokeRepeating("NextHintTimer", 0.1f,0.1f);
		Invoke("StopHintParticle",2f);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}
	
	private void NextHintTimer()
	{
		if(hint_block_box.GetComponent<UISprite>().fillAmount > 0f)
		{
			hint_block_box.GetComponent<UISprite>().fillAmount -= 0.0025f;
		}
		else
		{
			hint_block_box.collider.enabled = false;	
			CancelInvoke("NextHintTimer");
		}
	}
	
	private void StopHintParticle()
	{
		hint_particle.GetComponentInChildren<UnityEngine.ParticleEmitter>().emit = false;
	}
	
}
