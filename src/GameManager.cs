/*
 * Keeps one GameManager alive across scene loads, holding the pause, sound and UI-dirty flags and
 * references to the player, sound and navigation managers. Awake removes duplicates and hooks an
 * empty handler onto GameStateChanged, and ChangeGameStateTo raises that event. Start marks the UI
 * dirty for two seconds.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager> {

	public delegate void OnGameStateChange(GameManager.GameState g);
	public event OnGameStateChange GameStateChanged;

	public enum GameState { MainMenu, LevelSelection, ModeSelection,Levels, ScoreBoard, Store, DailyBonus, ExitPopUp,GameOver, FeedBack, ComingSoonPopUp, StoryBoard };
	public GameState initialState;
	public bool isUIStateDirty;
	public NuttyPlayer player;
	public bool isPaused;

	public SoundManager soundManager;
	public bool isSoundPaused;

	public bool adRandomize = true;

	public bool isFirstPlay = true;

	public NavigationManager navigationManager = new NavigationManager();

	private void HandleGameStateChanged(GameState g){

	}
		
	public void ChangeGameStateTo(GameState g){
		// The event is raised with no null check, so it needs at least one subscriber, such as the
		// handler Awake adds.
		GameStateChanged (g);
	}

	public void PauseGame(){
		isPaused = true;
		// A timeScale of 0 stops scaled time, so Time.deltaTime reads 0. UnPauseGame sets it back
		// to 1.
		Time.timeScale = 0;
	}
	public void UnPauseGame(){
		isPaused = false;
		Time.timeScale = 1;
	}

	void Awake(){
		// for not destroy. (Singleton)
		if (GameObject.FindGameObjectsWithTag ("GameManager").Length > 1)
			Destroy(gameObject);
		else
			DontDestroyOnLoad(gameObject);

		Instance.GameStateChanged += new GameManager.OnGameStateChange(HandleGameStateChanged); 

		Instance.isSoundPaused = false;
	}
	
	// Use this for initialization
	void Start () {
		makeUIDirtyState ();
	}

	void Update(){
	}

	public void makeUIDirtyState(){
		isUIStateDirty = true;
		// If this is called again within the two seconds, another clear is scheduled, and the
		// earlier clear can still end the new window early.
		Invoke ("stopUIDirtyState", 2);
	}
	void stopUIDirtyState(){
		isUIStateDirty = false;
	}

	public void OnDestroy(){
		if (GameObject.FindGameObjectsWithTag ("GameManager").Length < 1) 
		{
			applicationIsQuitting = true;
		}
	}

}
