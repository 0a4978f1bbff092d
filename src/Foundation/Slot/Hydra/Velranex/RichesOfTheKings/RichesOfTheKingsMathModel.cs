using System;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;
using RENNOTIA.Foundation.Slot.Hydra.Reelspin;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
  public class RichesOfTheKingsMathModel : HydraPhantomMathModel
  {
    private const string STR_CONST_MAIN = "Main"; //Main reelstrip file name (reelstrip_Main.xml)
    private const string STR_CONST_WHICH_FS_PICK_LIST = "WhichFSWildPickList";
    private const string STR_CONST_WHICH_BONUS_CREDIT_PICK_LIST = "WhichBonusCreditList";
    private const string STR_CONST_FS_AWARDED = "InitialFreeSpinsAwarded";
    private const string STR_CONST_RETRIGGER_FS_AWARDED = "RetriggerFreeSpinsAwarded";
    private const string STR_CONST_FS_MULT = "FreeSpinsMultiplier";
    private const string STR_CONST_COLLECT_ALL_PRIZES = "CollectAllCreditPrizes";
    private string[] strBonusPickKeys = new string[] {
      "PickOpt1",
      "PickOpt2",
      "PickOpt3"
    };
    private string[] strFSPickKeys = new string[] {
      "FSWildPicks0",
      "FSWildPicks1"
    };

    //Number of pickem options for each pickem round
    private const int NUM_BONUS_PICK_OPTIONS = 3;
    private const int NUM_RANDOMIZED_FS_PICK_OPTIONS = 2;
    private const int NUM_INDEX_OF_WIN_ALL = 2; //Index of where it chooses to win all

    public RichesOfTheKingsMathModel()
    {
      //*** REELSTRIP GROUP KEYS ***
      sReelProbKeys.Add(STR_CONST_MAIN); //index 0
      // All three reelstrip slots use the same Main strips.
      sReelProbKeys.Add(STR_CONST_MAIN); //index 1
      sReelProbKeys.Add(STR_CONST_MAIN); //index 2

      //*** FREESPINS KEYS ***
      sFSKeys.Add(STR_CONST_FS_AWARDED); //Initial awarded freespins
      sFSKeys.Add(STR_CONST_RETRIGGER_FS_AWARDED); //Awarded re-trigger freespins 

      //*** WEIGHT KEYS ***
      sWeightKeys.Add(STR_CONST_WHICH_FS_PICK_LIST);
      sWeightKeys.Add(STR_CONST_WHICH_BONUS_CREDIT_PICK_LIST);
      //*** VALUE KEYS ***
      foreach (string strPickKey in strBonusPickKeys)
      {
        sValueKeys.Add(strPickKey);
      }
      foreach (string strPickKey in strFSPickKeys)
      {
        sValueKeys.Add(strPickKey);
      }
      sValueKeys.Add(STR_CONST_FS_MULT);
      sValueKeys.Add(STR_CONST_COLLECT_ALL_PRIZES);
    }

    //Obtain freespins awarded
    public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
    {
      // The bonus symbol count is ignored, and the first configured value is always awarded.
      return nFreeSpins[0];
    }
    //Obtain retrigger freespins awarded
    public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
    {
      // As with the initial award, the first retrigger value is used whatever the symbol count.
      return nRetriggerFreeSpins[0];
    }
    //Obtain FreeSpins wins multiplier
    public int GetFreeSpinWinningsMultiplier()
    {
      return GetArrayListValueAt(STR_CONST_FS_MULT, 0);
    }

    //Retrieve bonus pickem prize list
    public PhantomPickemPrizeList GetBonusPickemPrizeList()
    {
      //Prepare pickem prize list
      int i = 0;
      // One weighted ID selects the same column in every PickOpt list and in
      // CollectAllCreditPrizes, so the offered prizes always come from a single set.
      int idxPickem = GetWeightTable(STR_CONST_WHICH_BONUS_CREDIT_PICK_LIST).GetRandomID();
      PhantomPickemPrizeList pickemPrizeList = new PhantomPickemPrizeList();
      for (i = 0; i < NUM_BONUS_PICK_OPTIONS; i++)
      {
        // Every entry's first value is the table value times 50. Only the last option (index 2)
        // gets flag 1 and a collect-all amount. For example, a CollectAllCreditPrizes value of 4
        // gives 200.
        pickemPrizeList.Add(
          new RichesOfTheKingsPrize(
          GetArrayListValueAt(strBonusPickKeys[i], idxPickem) * 50,
          i == (NUM_BONUS_PICK_OPTIONS - 1) ? 1 : 0,
          i == (NUM_BONUS_PICK_OPTIONS - 1) ? (GetArrayListValueAt(STR_CONST_COLLECT_ALL_PRIZES, idxPickem) * 50) : 0));
      }
      // The collect-all prize is always added last, so shuffling is what keeps it from always
      // sitting in the third slot.
      pickemPrizeList.Shuffle();
      return pickemPrizeList;
    }

    //Retrieve randomized freespin wild pickem prize list
    public PhantomPickemPrizeList GetFreeSpinWildPickemPrizeList()
    {
      //Prepare pickem prize list
      int i = 0;
      int multp = 0;
      // The weighted ID picks which FSWildPicks row is used, so it has to be 0 or 1. Any other ID
      // would run past strFSPickKeys.
      int idxPickem = GetWeightTable(STR_CONST_WHICH_FS_PICK_LIST).GetRandomID();
      PhantomPickemPrizeList pickemPrizeList = new PhantomPickemPrizeList();
      // This loops over NUM_BONUS_PICK_OPTIONS (3), so each FSWildPicks row needs at least three
      // values.
      for (i = 0; i < NUM_BONUS_PICK_OPTIONS; i++)
      {
        // A table value of exactly 1 gets multiplier 2, and any other value gets 3.
        multp = GetArrayListValueAt(strFSPickKeys[idxPickem], i) == 1 ? 2 : 3;
        pickemPrizeList.Add(
          //allocate appropriate multiplier (Independent of winpickem prizes)
          new RichesOfTheKingsPrize(GetArrayListValueAt(strFSPickKeys[idxPickem], i), multp, 0L));
      }
      pickemPrizeList.Shuffle();
      return pickemPrizeList;
    }
  }
}
