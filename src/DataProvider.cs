/*
 * Builds the fixed level list as twenty Currency entries, all named Level, whose ids and image
 * names run from 1 to 20.
 */
using System.Collections;
using UnityEngine;

public static class DataProvider
{      
    public static ArrayList getLevelsData()
    {
		//LEVEL_No         //itemName    //imageName    //isCurrencyPoint    //isExperiencePoint //coin_price
		ArrayList initialItems = new ArrayList();
		// Levels 1 to 3 are free: isCurrencyPoint is false and the price is zero, so
		// applyUIChanges hides their price label and coin icon.
		initialItems.Add(new Currency("1","Level","1",false,false,0));
		initialItems.Add(new Currency("2","Level","2",false,false,0));
		initialItems.Add(new Currency("3","Level","3",false,false,0));
		// From level 4 through 20, each level has isCurrencyPoint true and costs 400 coins, so its
		// label shows 400.
		initialItems.Add(new Currency("4","Level","4",true,false,400));
		initialItems.Add(new Currency("5","Level","5",true,false,400));
		initialItems.Add(new Currency("6","Level","6",true,false,400));
		initialItems.Add(new Currency("7","Level","7",true,false,400));
		initialItems.Add(new Currency("8","Level","8",true,false,400));
		initialItems.Add(new Currency("9","Level","9",true,false,400));
		initialItems.Add(new Currency("10","Level","10",true,false,400));
		initialItems.Add(new Currency("11","Level","11",true,false,400));
		initialItems.Add(new Currency("12","Level","12",true,false,400));
		initialItems.Add(new Currency("13","Level","13",true,false,400));
		initialItems.Add(new Currency("14","Level","14",true,false,400));
		initialItems.Add(new Currency("15","Level","15",true,false,400));
		initialItems.Add(new Currency("16","Level","16",true,false,400));
		initialItems.Add(new Currency("17","Level","17",true,false,400));
		initialItems.Add(new Currency("18","Level","18",true,false,400));
		initialItems.Add(new Currency("19","Level","19",true,false,400));
		initialItems.Add(new Currency("20","Level","20",true,false,400));		
		
		// Each call builds new objects, so changing one returned list does not affect the next;
		// callers cast the untyped entries back to Currency.
		return initialItems;
    }
}
