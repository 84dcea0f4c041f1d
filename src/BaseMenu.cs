using UnityEngine;

/// <summary>
/// A menu that MenuManager opens for the game state it shows.
/// </summary>
public class BaseMenu : MonoBehaviour {

	public GameManager.GameState state;
}
