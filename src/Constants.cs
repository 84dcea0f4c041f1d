/*
 * Holds shared values as public static fields. These are analytics category and action labels,
 * coin thresholds for amounts earned and spent, a flag per threshold starting false, and a string
 * per flag that spells the flag's name. None is const or readonly, so any code can reassign them
 * at run time. InAppPurchases passes the IAP category and purchase action to
 * UniversalAnalytics.LogEvent.
 */
using System;
using UnityEngine;

public class Constants
{	
	// Google Analytics Category Constants
	public static string GA_CATEGORY_TYPE_GAMEPLAY = "Game_Play";
	/// <summary>
	/// Each label is sent exactly as written, with a mix of underscores and spaces, so editing one
	/// changes the text the analytics side receives.
	/// </summary>
	public static string GA_CATEGORY_TYPE_LEVEL_PROGRESSION = "Level Progression";
	public static string GA_CATEGORY_TYPE_ENGAGEMENT = "Engagement";
	public static string GA_CATEGORY_TYPE_MONETIZATION = "Monetization";
	public static string GA_CATEGORY_TYPE_CROSSPROMO = "Cross Promo";
	public static string GA_CATEGORY_TYPE_NETWORKING = "Networking";
	public static string GA_CATEGORY_TYPE_INAPP = "IAP";
	public static string GA_CATEGORY_TYPE_DAILY_BONUS = "Daily Bonus";
	public static string GA_CATEGORY_TYPE_FEEDBACK = "Feedback";
	public static string GA_CATEGORY_TYPE_ECONOMY = "Economy";

	// Google Analytics Action Constants	
	public static string GA_ACTION_TYPE_INAPP_STORE = "IAP_Store";
	public static string GA_ACTION_TYPE_INAPP_PURCHASE = "IAP_Purchase";
	
	public static string GA_ACTION_TYPE_SHARE = "Share";
	
	public static string GA_ACTION_TYPE_AD_REQUESTED = "Ad Requested";
	public static string GA_ACTION_TYPE_AD_SHOWCALL = "Ad Show Call";
	public static string GA_ACTION_TYPE_AD_FAILED = "Ad Failed";
	public static string GA_ACTION_TYPE_AD_SERVED = "Ad Served";
	public static string GA_ACTION_TYPE_AD_CLICKED = "Ad Clicked";
	
	public static string GA_ACTION_TYPE_BUTTON = "Button";

	/// <summary>
	/// These share the prefix "Level Stats" but are separate literals, so renaming the base one
	/// leaves the completed and failed variants unchanged.
	/// </summary>
	public static string GA_ACTION_TYPE_LEVEL_STATS = "Level Stats";
	public static string GA_ACTION_TYPE_LEVEL_STATS_COMPLETED = "Level Stats - Completed";
	public static string GA_ACTION_TYPE_LEVEL_STATS_FAILED = "Level Stats - Failed";
	
	public static string GA_ACTION_TYPE_DAILY_BONUS_BUTTON = "Daily Bonus Button";
	public static string GA_ACTION_TYPE_DAILY_BONUS_UNLOCKS = "Daily Bonus Unlocks";
	public static string GA_ACTION_TYPE_DAILY_BONUS_USED = "Daily Bonus Used";

	public static string GA_ACTION_TYPE_RATE_US_BUTTON = "Rate Us Button";
	
	public static string GA_ACTION_TYPE_QUIT = "Quit Popup";

	public static string GA_ACTION_TYPE_COINS_EARN = "Coins Earnings";
	public static string GA_ACTION_TYPE_COINS_SPENT = "Coins Spendings";


	/// <summary>
	/// Twelve earn thresholds rise from 250 to 10000. They step by 250 up to 1000 and then by 1000,
	/// except for a jump from 3000 to 5000, so the earn side has no 4000.
	/// </summary>
	public static int bucket_1 = 250;
	public static int bucket_2 = 500;
	public static int bucket_3 = 750;
	public static int bucket_4 = 1000;
	public static int bucket_5 = 2000;
	public static int bucket_6 = 3000;
	public static int bucket_7 = 5000;
	public static int bucket_8 = 6000;
	public static int bucket_9 = 7000;
	public static int bucket_10 = 8000;
	public static int bucket_11 = 9000;
	public static int bucket_12 = 10000;

	/// <summary>
	/// Each earn flag is named after its threshold's value, not its index. For example, bucket_7
	/// holds 5000 and pairs with isBucketEarned_5000. Changing a threshold number leaves the flag
	/// name out of step.
	/// </summary>
	public static bool isBucketEarned_250 = false;
	public static bool isBucketEarned_500 = false;
	public static bool isBucketEarned_750 = false;
	public static bool isBucketEarned_1000 = false;
	public static bool isBucketEarned_2000 = false;
	public static bool isBucketEarned_3000 = false;
	public static bool isBucketEarned_5000 = false;
	public static bool isBucketEarned_6000 = false;
	public static bool isBucketEarned_7000 = false;
	public static bool isBucketEarned_8000 = false;
	public static bool isBucketEarned_9000 = false;
	public static bool isBucketEarned_10000 = false;


	/// <summary>
	/// Eight spend thresholds run from 400 to 10000. The values 2000, 6000, 8000 and 10000 also
	/// appear on the earn side, but as separate fields.
	/// </summary>
	public static int spent_Bucket_1 = 400;
	public static int spent_Bucket_2= 1200;
	public static int spent_Bucket_3 = 2000;
	public static int spent_Bucket_4 = 3200;
	public static int spent_Bucket_5 = 4000;
	public static int spent_Bucket_6 = 6000;
	public static int spent_Bucket_7 = 8000;
	public static int spent_Bucket_8 = 10000;

	/// <summary>
	/// Spend flags follow the same naming, so spent_Bucket_4 (3200) matches isBucketSpent_3200.
	/// </summary>
	public static bool isBucketSpent_400 = false;
	public static bool isBucketSpent_1200 = false;
	public static bool isBucketSpent_2000 = false;
	public static bool isBucketSpent_3200 = false;
	public static bool isBucketSpent_4000 = false;
	public static bool isBucketSpent_6000 = false;
	public static bool isBucketSpent_8000 = false;
	public static bool isBucketSpent_10000 = false;

	/// <summary>
	/// Each string repeats its field's name without the leading underscore; _isBucketEarned_250
	/// holds "isBucketEarned_250". Nothing in the compiler links a string to its flag, so renaming
	/// one means editing the other by hand.
	/// </summary>
	public static string _isBucketEarned_250 = "isBucketEarned_250";
	public static string _isBucketEarned_500 = "isBucketEarned_500";
	public static string _isBucketEarned_750 = "isBucketEarned_750";
	public static string _isBucketEarned_1000 = "isBucketEarned_1000";
	public static string _isBucketEarned_2000 = "isBucketEarned_2000";
	public static string _isBucketEarned_3000 = "isBucketEarned_3000";
	public static string _isBucketEarned_5000 = "isBucketEarned_5000";
	public static string _isBucketEarned_6000 = "isBucketEarned_6000";
	public static string _isBucketEarned_7000 = "isBucketEarned_7000";
	public static string _isBucketEarned_8000 = "isBucketEarned_8000";
	public static string _isBucketEarned_9000 = "isBucketEarned_9000";
	public static string _isBucketEarned_10000 = "isBucketEarned_10000";

	public static string _isBucketSpent_400 = "isBucketSpent_400";
	public static string _isBucketSpent_1200 = "isBucketSpent_1200";
	public static string _isBucketSpent_2000 = "isBucketSpent_2000";
	public static string _isBucketSpent_3200 = "isBucketSpent_3200";
	public static string _isBucketSpent_4000 = "isBucketSpent_4000";
	public static string _isBucketSpent_6000 = "isBucketSpent_6000";
	public static string _isBucketSpent_8000 = "isBucketSpent_8000";
	public static string _isBucketSpent_10000 = "isBucketSpent_10000";
}
