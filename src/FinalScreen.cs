/*
 * An empty menu screen whose behaviour all comes from BaseMenu.
 */
using UnityEngine;

public class FinalScreen : BaseMenu {

}
