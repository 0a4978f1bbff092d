namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
    using System.Collections.Generic;

    public class DiamondWinnersHDSlotGame : HydraReelSlotGame
    {
        #region Constants
        
        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;
        private const float _FLOAT_HALF = 0.5f;
        private const float _DELAY_BETWEEN_STACKED_REELS = 0f;
        private const float _STANDARD_DURATION = 250f;
        private const float _RISING_PINK_BLOBS_DURATION = 2000f;
        private const int iNumOfVisibleRowsForSubReels = 1;
        
        #endregion Constants
        
        #region Assets
        
        #region Symbols
        
        private HydraSymbol[] pSymbols_Main;
        private HydraSymbol[] pSymbols_Free;
        
        #endregion Symbols
 
        #region Sprites
        
        private PhantomSprite sprite_Dividers;
        private PhantomSprite pSprite_BG_ReelPlate;
        private PhantomSprite pSprite_FS_ReelPlate;
        private PhantomSprite pSprite_DiamondLine_ReelPlate;
        private PhantomSprite pSprite_DiamondLine_SYM_Frames;
        private PhantomSprite pSprite_FS_TRN_IN;
        private PhantomSprite pSprite_FS_RisingPinkBlobs;
        private PhantomSprite pSprite_FS_PressToStart;
        private PhantomSprite pSprite_DL_Frame_Particles;
        private PhantomSprite pSprite_Bonus_SYM_Particles;
        private PhantomSprite pSprite_SoundSprite;
        private PhantomSprite pSprite_FiveOfAKind;
        private PhantomSprite pSprite_RespinFeatureTrigger;
        private PhantomSprite pSprite_RespinBonusNumber;
        private PhantomSprite pSprite_RespinPLT;
        private PhantomSprite pSprite_RespinSYM;
        private PhantomSprite pSprite_RespinDiamondLine;
        private PhantomSprite pSprite_CreditsWonTallyEnter;
        private PhantomSprite pSprite_CreditsWonTallyExit;
        private PhantomSprite pSprite_CreditsWonTallyFont;
        
        private PhantomSprite pSprite_DummyTimer;
        #endregion Sprites
        
        #region Accumulators
        
        private CreditAccumulator m_Accumulator_RespinTally;
        #endregion Accumulators
        
        #region Phantom Arrays
        
        private PhantomArrayList<PhantomSprite> pList_AnticipationSprites_ForBonusSymbols;
        private PhantomArrayList<PhantomSprite> pList_JewelExpolosionBoxSprites;
        private PhantomArrayList<PhantomSprite> pList_LockRespinSprites;
        private PhantomArrayList<PhantomSprite> pList_TempLockSprites;
        #endregion Phantom Arrays
        
        #endregion Assets
        
        #region Variables
        
        #region Int Variables
        
        private int iNonsensevariable;
        private int iNumBonusSymbolsInPosition;
        private int iRespinFeatureCount;
        private int iRespinBonusState;
        
        private int iRespinReelSet;
        private int iQueuedBonusState;
        private int iFSTRNInState;
        
        #endregion Int Variables
        
        #region Lists
        private int[][] pPayline_DW;
        #endregion Lists

        private bool bHasSpinInBonus;
        private bool[] bDiamondLineLock;
        private DiamondWinnersHDAssetMap assetMap_DW;
        private HydraVelranexAssetMap assetMap_VelranexBase;
        private CoordLoader cl_DW;
        
        private HydraPhantomPay hppRespinWin;
        private PhantomPoint _CENTER_POINT = new PhantomPoint(.5f, .5f);
        private PhantomColor[] pPaylineColors_DW;
        
        #endregion Variables
		
        // ---------------------------------------------------------------------
		
        public DiamondWinnersHDSlotGame() : base()
        {
        }
        
        // ---------------------------------------------------------------------
        
        public override string GetSlotName()
        {
            return "Diamond Winners";
        }
        
        // ---------------------------------------------------------------------
        
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            m_iNumberOfPaylines = 24;
            m_iPaylinesBetCount = 24;
            m_iBetPerLine = HydraReelSlotGame.CONFIG_defaultBetPerLine;
            m_iNumberOfPaycharts = 8;

            m_iFeatureBet = 16;
        }
        
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_DW.pSample_BG_Intro;
        }
        
        // ---------------------------------------------------------------------
        // Asset Map Methods
        // ---------------------------------------------------------------------
        
        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();
            assetMap_DW = new DiamondWinnersHDAssetMap(atlas);
            assetMapManager.Add(assetMap_DW);
            
            assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
            assetMapManager.Add(assetMap_VelranexBase);
        }
        
        protected override void InitCoords()
        {
            base.InitCoords();
            cl_DW = assetMap_DW.coordLoader;
        }

        public override void InitMathModel() 
        {
            base.InitMathModel();
            
            mathModel = new DiamondWinnersHDMathModel();
            mathModel.SetMathLoader(assetMap_DW.mathLoader);
            mathModel.InitMathVars();
            
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_DW.pPaylineConfig);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_DW.pPaylineConfig);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_DW.pPaylineConfig);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_DW.pPaylineConfig);
            
            bEvaluatePayoutsInMathModel = true;
        }
        
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(new PhantomRect(0, 0, 1, 1));
            // Paychart pages are animations 13 to 20 in aeCompAnimations, one for each of the 8
            // paycharts.
            for(int i = 0; i < m_iNumberOfPaycharts; i++)
            {
                m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[13 + i], _CENTER_POINT, 1));
            }
            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        
        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }
        
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        
        // ---------------------------------------------------------------------
        // Phantom Sprites
        // ---------------------------------------------------------------------
        
        public override void InitPhantomSprites()
        {   
            base.InitPhantomSprites();
            
            // Dummy Sprites
            pSprite_DummyTimer = new PhantomSprite();
            pSprite_SoundSprite = new PhantomSprite();
            
            // List Initialization
            pList_AnticipationSprites_ForBonusSymbols = new PhantomArrayList<PhantomSprite>();
            pList_JewelExpolosionBoxSprites = new PhantomArrayList<PhantomSprite>();
            pList_LockRespinSprites = new PhantomArrayList<PhantomSprite>();
            pList_TempLockSprites = new PhantomArrayList<PhantomSprite>();
            
            // Background Sprites
            pSprite_BG_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[10], _CENTER_POINT, 1);
            pSprite_DiamondLine_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[11], _CENTER_POINT, 0);
            pSprite_FS_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[12], _CENTER_POINT, 0);
            
            pSprite_DiamondLine_SYM_Frames = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[23], _CENTER_POINT, 1);
            
            // FS Transition Sprites
            pSprite_FS_TRN_IN = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[21], _CENTER_POINT, 0);
            pSprite_FS_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[24], _CENTER_POINT, 0);
            
            pSprite_FS_RisingPinkBlobs = PhantomSpriteFactory.CreateParticleSprite(assetMap_DW.pParticle_RisingPinkBlobs, _CENTER_POINT, 0, true, true);
            
            // Particle Sprites
            pSprite_DL_Frame_Particles = PhantomSpriteFactory.CreateParticleSprite(assetMap_DW.pParticle_DiamondLineFrame, _CENTER_POINT, 1, true, true);
            pSprite_DL_Frame_Particles.StartAnimation();
            
            pSprite_Bonus_SYM_Particles = PhantomSpriteFactory.CreateParticleSprite(assetMap_DW.pParticle_RingBox.Clone() as ParticleSystem, _CENTER_POINT, 1, true, true);
            
            pSprite_FiveOfAKind = new PhantomSprite();
            pSprite_FiveOfAKind.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_FiveOfAKind);
            pSprite_FiveOfAKind.SetMidPosition(_CENTER_POINT);
            pSprite_FiveOfAKind.SetFadeLevel(0);
            
            pSprite_RespinFeatureTrigger = new PhantomSprite();
            pSprite_RespinFeatureTrigger.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinFeatureTrigger);
            pSprite_RespinFeatureTrigger.SetMidPosition(_CENTER_POINT);
            pSprite_RespinFeatureTrigger.SetFadeLevel(0);
            
            pSprite_RespinBonusNumber = new PhantomSprite();
            pSprite_RespinBonusNumber.SetMidPosition(_CENTER_POINT);
            pSprite_RespinBonusNumber.SetFadeLevel(0);
            
            pSprite_RespinPLT = new PhantomSprite();
            pSprite_RespinPLT.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinPLT);
            pSprite_RespinPLT.SetMidPosition(_CENTER_POINT);
            pSprite_RespinPLT.SetFadeLevel(0);
            
            pSprite_RespinSYM = new PhantomSprite();
            pSprite_RespinSYM.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinSYM);
            pSprite_RespinSYM.SetMidPosition(_CENTER_POINT);
            pSprite_RespinSYM.SetFadeLevel(0);
            
            pSprite_RespinDiamondLine = new PhantomSprite();
            pSprite_RespinDiamondLine.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinDiamondLines);
            pSprite_RespinDiamondLine.SetMidPosition(_CENTER_POINT);
            pSprite_RespinDiamondLine.SetFadeLevel(0);
            
            // Only three anticipation sprites are made (reels 22, 14 and 10), so case 3 is never
            // reached. The landing logic uses indices 0 to 2.
            for(int i = 0; i < 3; i++)
            {
                PhantomSprite ps_Explo_Sprite = new PhantomSprite();
                ps_Explo_Sprite.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinExplosion.Clone() as AnimatingAEComposition);
                ps_Explo_Sprite.SetFadeLevel(1);
                
                switch(i)
                {
                    case 0:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(22));
                        break;
                    case 1:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(14));
                        break;
                    case 2:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(10));
                        break;
                    case 3:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(2));
                        break;
                }
                
                pList_AnticipationSprites_ForBonusSymbols.Add(ps_Explo_Sprite);
            }
            
            // One jewel explosion for each outer diamond position. Each has its own copy of the
            // ring particles attached as layer 0, animating with the composition.
            for(int i = 0; i < 4; i++)
            {
                PhantomSprite ps_Explo_Sprite = new PhantomSprite();
                ps_Explo_Sprite.CreateFromAnimatingTileMap(assetMap_DW.pAECOMP_JewelExpolosionWithRedBox.Clone() as AnimatingAEComposition);
                ps_Explo_Sprite.SetFadeLevel(0);
                ps_Explo_Sprite.GetAEComp().ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(assetMap_DW.pParticle_RingBox.Clone() as ParticleSystem, new PhantomPoint(), 1, true, true));
                ps_Explo_Sprite.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                
                switch(i)
                {
                    case 0:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(22));
                        break;
                    case 1:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(14));
                        break;
                    case 2:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(10));
                        break;
                    case 3:
                        ps_Explo_Sprite.SetMidPosition(cl_DW.GetNewMidPoint(2));
                        break;
                }
                
                pList_JewelExpolosionBoxSprites.Add(ps_Explo_Sprite);
            }
            
            pSprite_CreditsWonTallyEnter = new PhantomSprite();
            pSprite_CreditsWonTallyEnter.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinTallyEnter);
            pSprite_CreditsWonTallyEnter.SetMidPosition(_CENTER_POINT);
            pSprite_CreditsWonTallyEnter.SetFadeLevel(0);
            
            pSprite_CreditsWonTallyExit = new PhantomSprite();
            pSprite_CreditsWonTallyExit.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinTallyExit);
            pSprite_CreditsWonTallyExit.SetMidPosition(_CENTER_POINT);
            pSprite_CreditsWonTallyExit.SetFadeLevel(0);
            
            pSprite_CreditsWonTallyFont = new PhantomSprite();
            pSprite_CreditsWonTallyFont.CreateFromText(string.Empty, assetMap_DW.pFont_Tally);
            pSprite_CreditsWonTallyFont.SetMidPosition(assetMap_DW.coordLoader.GetNewMidPoint(25));
            pSprite_CreditsWonTallyFont.SetDrawWithinWidth(assetMap_DW.coordLoader.GetRect(25).w);
            pSprite_CreditsWonTallyFont.SetFadeLevel(0);
            m_Accumulator_RespinTally = new CreditAccumulator(pSprite_CreditsWonTallyFont);
            m_Accumulator_RespinTally.SetUsesAbbreviatedMoneyString(true);
            
            sprite_Dividers = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.AEComp_Dividers, _CENTER_POINT, 1);
        }
        
        /// <summary>
        /// Symbols 0 (wild) and 9 (bonus) use the unclipped type so their effects can draw past the
        /// cell. Only the main-set bonus symbol carries the particle overlay. The symbol index is
        /// also the index of its animation in aeCompAnimations.
        /// </summary>
        protected override void InitSymbolLists()
        {
            pSymbols_Main = new HydraSymbol[10];
            pSymbols_Free = new HydraSymbol[10];
            int i = 0;
            for(i = 0; i < 10; i++)
            {
                if(i != 9 && i != 0)//CHANGE THIS IF SYMBOLS EVER MOVE AAAAHHH
                {
                    pSymbols_Main[i] = new HydraSymbol(i, null, cl_DW.GetRect(27).w, cl_DW.GetRect(27).w);
                    pSymbols_Free[i] = new HydraSymbol(i, null, cl_DW.GetRect(27).w, cl_DW.GetRect(27).w);
                }
                else
                {
                    pSymbols_Main[i] = new HydraSymbolUnclipped(i, null, cl_DW.GetRect(27).w, cl_DW.GetRect(27).w, false, new PhantomRect(0, 0, 0, 0));
                    (pSymbols_Main[i] as HydraSymbolUnclipped).SetRenderBehavior(true, true);
                    if(i == 9)
                    {
                        (pSymbols_Main[i] as HydraSymbolUnclipped).AddOverlayAnimationSprite(pSprite_Bonus_SYM_Particles);
                    }
                    pSymbols_Free[i] = new HydraSymbolUnclipped(i, null, cl_DW.GetRect(27).w, cl_DW.GetRect(27).w, false, new PhantomRect(0, 0, 0, 0));
                    (pSymbols_Free[i] as HydraSymbolUnclipped).SetRenderBehavior(true, true);
                }
                pSymbols_Main[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Main[i].SetAECompAsSymbolAnimation(assetMap_DW.aeCompAnimations[i].Clone() as AnimatingAEComposition);
                
                pSymbols_Free[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Free[i].SetAECompAsSymbolAnimation(assetMap_DW.aeCompAnimations[i].Clone() as AnimatingAEComposition);
            }
            
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Main[9].SetIsBonusSymbol(true);
            pSymbols_Main[9].SetWildBehavior(false, false);
            
            pSymbols_Free[0].SetWildBehavior(true, true);
            pSymbols_Free[9].SetIsBonusSymbol(true);
            pSymbols_Free[9].SetWildBehavior(false, false);
            
        }
        
        // ---------------------------------------------------------------------
        // Reel Set Methods
        // ---------------------------------------------------------------------
        
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            
            pPaylineConfigData = assetMap_DW.pPaylineConfig;
        }
        
        protected override void InitReelSets()
        {
            InitReelSet(0, m_iBetPerLine,pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as DiamondWinnersHDMathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine,pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as DiamondWinnersHDMathModel).GetReelProbsForSet(1));
            InitReelSet(2, m_iBetPerLine,pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as DiamondWinnersHDMathModel).GetReelProbsForSet(2));
            InitReelSet(3, m_iBetPerLine,pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as DiamondWinnersHDMathModel).GetReelProbsForSet(3));
            ToggleReelSetOn(0);
        }
        
        /// <summary>
        /// Makes exactly one of the four reel sets active, visible and broadcasting. The set ID
        /// must be 0-3.
        /// </summary>
        private void ToggleReelSetOn(int iSetID)
        {
            for(int i = 0; i < 4; i++)
            {
                if(i == iSetID)
                {
                    pListReelSets.At(i).SetIsActive(true);
                    pListReelSets.At(i).SetIsVisible(true);
                    pListReelSets.At(i).SetDoBroadcastLineInfo(true);
                }
                else
                {
                    pListReelSets.At(i).SetIsActive(false);
                    pListReelSets.At(i).SetIsVisible(false);
                    pListReelSets.At(i).SetDoBroadcastLineInfo(false);
                }
            }
        }
        
        //Overridding base method as each of the columns in this game require different uses of base class so it's best to make a seperate method
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            HydraStackedReelsReelSet theReelSet = new HydraStackedReelsReelSet();

            int iRowID;
            int iColumnID;
            
            theReelSet.SetNumberOfReels(5);
            theReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            theReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            theReelSet.SetReelSetID(iSetID);
            theReelSet.AttachPaylineShapes(paylines);
            theReelSet.AttachPaylineColors(paylineColors);
            theReelSet.SetBetPerLine(betPerLine);
            theReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            theReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            theReelSet.SetUseConstantPaylineCycleRate(false);
            
            theReelSet.AttachPaylineRenderer(new DiamondWinnersHDPaylineRenderer(assetMap_DW.pAEComp_Winlines, assetMap_DW.pParticle_Winlines, assetMap_DW.coordLoader));
            
            theReelSet.SetIsActive(false);
            theReelSet.SetIsVisible(false);
            theReelSet.SetDoBroadcastLineInfo(false);
            
            theReelSet.SetMathModel(mathModel as HydraPhantomMathModel);
            theReelSet.EvaluatePayoutsInMathModel = true;
            
            for(iColumnID = 0; iColumnID < 5; iColumnID++)
            {
                //add reels (the parent stuff)
                
                HydraStackedSlotReel aReel = new HydraStackedSlotReel(iColumnID, symbols, reelProbs[0], 5, GetRectForColumn(iColumnID));
                aReel.SetNumberOfStackedReels(5);
                
                //add sub-reels
                for(iRowID = 0; iRowID < 5; iRowID++)
                {
                    int iReelID = (mathModel as DiamondWinnersHDMathModel).GetReelIDFromWindowPosition(iRowID, iColumnID);
                    
                    HydraSlotReel aSubReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], 1, GetRectForReel(iColumnID, iRowID));
                    aSubReel.AttachHandleReelLandedEventDelegate(HandleReelLandedEventForSubReels);
                    aSubReel.bBounceDisabled = true;
                    aSubReel.SetDoesReelWindUpBeforeSpinning(false);
                    if(iSetID != 2 && iSetID != 3)
                    {
                        aSubReel.SetReelStopSound(assetMap_DW.pSample_BG_ReelStops);
                    }
                    aSubReel.SetStandardReelSpinSpeed(0.002f);
                    aReel.AttachSlotReel(iRowID, aSubReel);
                }
                aReel.SetMappingForAttachedReels();
                
                theReelSet.Add(aReel);
                theReelSet.SetReelIsStacked(iColumnID);
            }
            
            theReelSet.SetDelayBetweenStackedReels(_DELAY_BETWEEN_STACKED_REELS);
            
            theReelSet.Init();
            
            pListReelSets.Add(theReelSet);
        }
        
        // ---------------------------------------------------------------------
        // Celebration/Filter methods
        // ---------------------------------------------------------------------
        
        public override void InitCelebrations()
        {
            HydraSlotCelebrations tempFilter = new HydraSlotCelebrations(m_bShowAsCash);
            
            tempFilter.InitBaseSamples(assetMap_DW.pSample_BG_BangUps, null);
            
            tempFilter.InitFreeSpinSamples(assetMap_DW.pSample_FS_Loop, assetMap_DW.pSample_FS_CreditSync, assetMap_DW.pSample_FS_CreditStop);
            
            // Win amounts and count-up times pair up by index. For example, a win up to the 25
            // tier counts up in 2100 ms.
            int[] piAmount = new int[]
            {
                //FS:
                0, 25, 41, 97, 161, 241, 520, 1250, 10000000
            }; 

            float[] pfCountupDurations = new float[]
            {
                //FS
                1254, 2100, 3250, 5040, 10070, 26860, 33568, 80560, 161122
            };

            tempFilter.SetWinAmountsAndCountupDurations(piAmount, pfCountupDurations);

            tempFilter.SetFreeSpinMusicFadeInDuration(_STANDARD_DURATION);
            tempFilter.SetPlayTrailingAudioForBangups(true);//This last trailing sound while the number accumulates
            
            tempFilter.SetThreshold(0, 0);
            tempFilter.SetThreshold(1, 10);
            tempFilter.SetThreshold(2, 25);
            tempFilter.SetThreshold(3, 3e22f);
            tempFilter.AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoins, 1);
            tempFilter.AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 2);
            tempFilter.AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 3);
            
            tempFilter.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500, null);
            tempFilter.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500, null);
            
            pSlotCelebrationManager = tempFilter;
        }
        
        
        // ---------------------------------------------------------------------
        // Reset Spin Based Variables
        // ---------------------------------------------------------------------
        
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            iNumBonusSymbolsInPosition = 0;
            iRespinFeatureCount = 0;
            iRespinBonusState = 0;
            
            // Index 0 is the right diamond line, 1 and 2 the centre ones, and 3 the left. True
            // means the line is not yet won, and that hides its layer.
            bDiamondLineLock = new bool[] { true, true, true, true };
        }
        
        // ---------------------------------------------------------------------
        // Configuration Result Methods
        // ---------------------------------------------------------------------
        
        protected override void InitInterpreters()
        {
            base.InitInterpreters();
            dResultInterpreter.Add(CheckBonusFrame);
            
            dResultInterpreter.Add(CheckForRespinWin); // for Diamond Spin Win payout.
        }
        
        /// <summary>
        /// Records which bonus type the math model triggered. AddPrePayBonusRoundsToQueue reads it
        /// later, and nothing in this class resets it.
        /// </summary>
        protected void CheckBonusFrame(IResult rIn)
        {
            if(rIn is BonusTriggerResult)
            {
                iQueuedBonusState = (rIn as BonusTriggerResult).BonusTypeTriggered;
            }
        }
        
        /// <summary>
        /// Keeps the first pattern pay from a respin reel set (ID 2 or above) as the respin win.
        /// The rIn null check comes last, so it protects nothing: the earlier "is" test already
        /// fails on null.
        /// </summary>
        protected void CheckForRespinWin(IResult rIn)
        {
            if(rIn is ReelSetPayResult && (rIn as ReelSetPayResult).iReelSetId >= 2 && (rIn as ReelSetPayResult).GetPatternPay().Count > 0 && rIn != null)
            {
                hppRespinWin = (rIn as ReelSetPayResult).GetPatternPay()[0];
            }
        }
        
        // ---------------------------------------------------------------------
        // Payout Logic
        // ---------------------------------------------------------------------
        
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout) 
        {
            PhantomArrayList<WinningLineInfo> thePaylineInfos = GetAppropriateReelSet().GetCurrentWinningLines();
            WinningLineInfo wliCurInfo;

            //Bonus information for instaspins
            long iBonusTotal = 0;
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
            // Instaspins need to push event messages manually when a bonus is triggered
            if(bInstaSpinsEnabled)
            {
                for(int i=0; i < thePaylineInfos.Count; ++i)
                {
                    wliCurInfo = thePaylineInfos.At(i);
                    if(wliCurInfo.winningLineType == WinningLineTypes.BONUS)
                    {
                        iBonusTotal += wliCurInfo.creditsWon;
                    }
                }
                SlotEventBonusEnded evEnded = new SlotEventBonusEnded(iBonusTotal, m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, 96);//ID is 96 to match the bonus that causes this.
                SlotEventDispatcher.Broadcast(evEnded);
            }
        }

        /// <summary>
        /// Only a respin in progress (state 2) counts as unpaid. Every other state is treated as a
        /// paid spin.
        /// </summary>
        public override bool PaidForSpin()
        {
            return !(iRespinBonusState == 2);
        }
        
        private void InitFSTransOut()
        {
            //Start the appropriate music for the base game
            pSlotCelebrationManager.StopFreeSpinMusic(0);
            
            (pListReelSets.At(1) as HydraReelSet).SetDoBroadcastLineInfo(false);
            UnlockAllReelsFromSet(1);
            iFSTRNInState = 0;
            
            HydraStackedReelsReelSet theFreeSpinSet = pListReelSets.At(1) as HydraStackedReelsReelSet;
            (theFreeSpinSet.GetPaylineRenderer() as DiamondWinnersHDPaylineRenderer).Reset();
        }
        
        /// <summary>
        /// Free-spin exit in three steps, using iFSTRNInState and the dummy timer. Step 0 plays the
        /// blobs and the win tally. Step 1 swaps to the base reel plate and set, clears the wild
        /// locks and runs the tally exit. Step 2 waits for the exit animation, then hands back
        /// through CheckPayoutStatus.
        /// </summary>
        private void UpdateFSTransOut()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            if(iFSTRNInState == 0)
            {
                //Start Pink Rising Blobs ~ 0:10
                HydraStackedReelsReelSet theFreeSpinSet = pListReelSets.At(1) as HydraStackedReelsReelSet;
                
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime, _FLOAT1, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueStartAnimation(fCurTime);
                
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime + _RISING_PINK_BLOBS_DURATION, _FLOAT0, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueKillParticles(fCurTime + _RISING_PINK_BLOBS_DURATION);
                assetMap_DW.pSample_FS_TransOut.Play();
                //WAIT ON TRAIN
                fCurTime += 1000;//Wait half the time that it takes on the train (2 seconds)
                
                //Convert Number to Money, and show it ~ 2:05
                pSprite_CreditsWonTallyFont.QueueFade(fCurTime + 300, 0, 1, 1f);
                // Shows the whole free-spin win including iFreeSpinWinOffset. At 100 or more per
                // line it formats as dollars, below that as cents.
                pSprite_CreditsWonTallyFont.SetText(HydraUtil.GetMoneyStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 1));
                
                //Start Red rays "sync start" ~ 2:04-06
                pSprite_CreditsWonTallyEnter.QueueFade(fCurTime, 0, 1, 1f);
                pSprite_CreditsWonTallyEnter.QueueStartAnimation(fCurTime);
                
                //Reset the reel set (clears all colors to remove effects from pay lines where wildcards hit)
                (theFreeSpinSet.GetPaylineRenderer() as DiamondWinnersHDPaylineRenderer).Reset();
                //stop normal payouts
                EndPaylineCycling();
                iFSTRNInState = 1;
                // A zero-length dummy action starting at fCurTime holds step 1 back until the 1000
                // ms offset has passed.
                pSprite_DummyTimer.QueueDummyAction(fCurTime, 0);
            }
            if(iFSTRNInState == 1 && pSprite_DummyTimer.ActionsComplete())
            {
                pSprite_FS_ReelPlate.QueueFade(fCurTime, _FLOAT1, _FLOAT0, 0);
                pSprite_BG_ReelPlate.QueueFade(fCurTime, _FLOAT0, _FLOAT1, 0);
                pListReelSets.At(0).SetIsVisible(true);
                pListReelSets.At(1).SetIsVisible(false);
                DisableLockGraphicOnDiamondLineWildSymbols();
                
                //Start money seq (exits then fades out) ~ 0:17
                fCurTime += 3000;
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime, _FLOAT1, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueStartAnimation(fCurTime);
                
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime + _RISING_PINK_BLOBS_DURATION, _FLOAT0, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueKillParticles(fCurTime + _RISING_PINK_BLOBS_DURATION);
                fCurTime += 1000;
                pSprite_CreditsWonTallyEnter.QueueFade(fCurTime, 1, 0, 1f);
                pSprite_CreditsWonTallyFont.QueueFade(fCurTime, 1, 0, 1f);
                pSprite_CreditsWonTallyExit.QueueFade(fCurTime, 0, 1, 1f);
                pSprite_CreditsWonTallyExit.QueueStartAnimation(fCurTime);
                
                pSprite_DummyTimer.QueueDummyAction(fCurTime + assetMap_DW.pAEComp_RespinTallyExit.GetAnimationDuration(), 0);
                
                fCurTime += 1000;
                pSprite_CreditsWonTallyExit.QueueFade(fCurTime, 1, _FLOAT0, _FLOAT1);
                
                iFSTRNInState = 2;
            }
            
            //End this bonus round ~ 1:05
            if(iFSTRNInState == 2 && pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        
        private void InitFSTransIn()
        {
            iFSTRNInState = 0;
        }
        
        /// <summary>
        /// Free-spin entry. Step 0 plays the jewel explosions, two bursts of blobs and the
        /// transition animation, for 8000 ms in total. Step 1 swaps the plates and reel sets,
        /// randomises the free-spin reels and locks the wilds already on the diamond line. Step 2
        /// waits for a mouse-button release before starting the free-spin music.
        /// </summary>
        private void UpdateFSTransIn()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            if(iFSTRNInState == 0)
            {
                assetMap_DW.pSample_FS_TransIn.Play();
                for(int i = 0; i < pList_JewelExpolosionBoxSprites.Size(); i++)
                {
                    pList_JewelExpolosionBoxSprites.At(i).SetFadeLevel(1);
                    pList_JewelExpolosionBoxSprites.At(i).StartAnimation();
                    pList_JewelExpolosionBoxSprites.At(i).QueueFade(fCurTime + assetMap_DW.pAECOMP_JewelExpolosionWithRedBox.GetAnimationDuration(), 0, _STANDARD_DURATION);
                }
                
                //WAIT ON TRAIN
                fCurTime += 3000;
                
                //Start Pink Rising Blobs ~ 0:22
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime, _FLOAT1, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueStartAnimation(fCurTime);
                
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime + _RISING_PINK_BLOBS_DURATION, _FLOAT0, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueKillParticles(fCurTime + _RISING_PINK_BLOBS_DURATION);
                
                fCurTime += 1250;
                
                pSprite_FS_TRN_IN.QueueFadeFromCurrent(fCurTime, _FLOAT1, _STANDARD_DURATION);
                pSprite_FS_TRN_IN.QueueStartAnimation(fCurTime);
                pSprite_FS_TRN_IN.QueueFadeFromCurrent(fCurTime + assetMap_DW.aeCompAnimations[21].GetAnimationDuration(), _FLOAT0, _STANDARD_DURATION);
                
                fCurTime += 2500;
                
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime, _FLOAT1, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueStartAnimation(fCurTime);
                
                pSprite_FS_RisingPinkBlobs.QueueFadeFromCurrent(fCurTime + _RISING_PINK_BLOBS_DURATION, _FLOAT0, _FLOAT0);
                pSprite_FS_RisingPinkBlobs.QueueKillParticles(fCurTime + _RISING_PINK_BLOBS_DURATION);
                
                fCurTime += 1250;
                
                iFSTRNInState = 1;
                pSprite_DummyTimer.QueueDummyAction(fCurTime, 0);
            }
            if(iFSTRNInState == 1 && pSprite_DummyTimer.ActionsComplete())
            {
                pSprite_BG_ReelPlate.QueueFade(fCurTime, _FLOAT1, _FLOAT0, 0);
                pSprite_FS_ReelPlate.QueueFade(fCurTime, _FLOAT0, _FLOAT1, 0);
                pListReelSets.At(0).SetIsActive(false);
                pListReelSets.At(0).SetIsVisible(false);
                pListReelSets.At(0).SetDoBroadcastLineInfo(false);
                pListReelSets.At(1).SetIsActive(true);
                pListReelSets.At(1).SetIsVisible(true);
                pListReelSets.At(1).SetDoBroadcastLineInfo(true);
                pListReelSets.At(1).RandomizeReels();
                
                HydraStackedReelsReelSet theBaseSet = pListReelSets.At(0) as HydraStackedReelsReelSet;
                (theBaseSet.GetPaylineRenderer() as DiamondWinnersHDPaylineRenderer).Reset();
                
                HydraStackedReelsReelSet theFreeSpinSet = pListReelSets.At(1) as HydraStackedReelsReelSet;
                (theFreeSpinSet.GetPaylineRenderer() as DiamondWinnersHDPaylineRenderer).Reset();
                
                // Randomising must come first, because the locks apply to the new free-spin
                // symbols.
                LockAllWildSymbolsAlreadyOnDiamondLineForFS();
                
                iFSTRNInState = 2;
                
                fCurTime += 1000;
                
                pSprite_FS_PressToStart.QueueFadeFromCurrent(fCurTime, _FLOAT1, _STANDARD_DURATION);
                pSprite_FS_PressToStart.QueueFadeInSound(fCurTime, _STANDARD_DURATION, assetMap_DW.pSample_FS_WaitLoop, true, 100);
                
                pSprite_DummyTimer.QueueDummyAction(fCurTime, 0);
            }
            // Play waits here until the mouse button is released, so the "press to start" prompt
            // really does hold the game.
            if(iFSTRNInState == 2 && pSprite_DummyTimer.ActionsComplete() && PhantomUtil.IsMouseButtonUp())
            {
                pSprite_FS_PressToStart.QueueFadeFromCurrent(fCurTime, _FLOAT0, _STANDARD_DURATION);
                assetMap_DW.pSample_FS_WaitLoop.Stop();
                pSlotCelebrationManager.StartFreeSpinMusic();
                CheckPayoutStatus();
            }
        }
        
        /// <summary>
        /// Queues bonuses from the state that CheckBonusFrame recorded. State 1 is free spins: the
        /// transition-in is queued on theQueue and the free spins on m_BonusQueue. States 2 and 3
        /// start the diamond respin on reel set 2 or 3 respectively.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if(iQueuedBonusState == 1)
            {
                AddTransInFSBonusToQueue(theQueue);
                AddBonus_FreeSpins(m_BonusQueue);
            }
            else if(iQueuedBonusState == 2)
            {
                iRespinReelSet = 2;
                AddDiamondRespinBonusToQueue(theQueue);
            }
            else if(iQueuedBonusState == 3)
            {
                iRespinReelSet = 3;
                AddDiamondRespinBonusToQueue(theQueue);
            }
            
            // The five-of-a-kind celebration is queued only when more than one such line
            // qualifies.
            if(GetNumberOfFiveOfAKindPaylines() > 1)
            {
                AddFiveOfAKindBonusToQueue(theQueue);
            }
        }
        
        /// <summary>
        /// The transition out of free spins is queued only once the last free spin has been used
        /// while still in free spins.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if(m_bDoingFreeSpins == true && m_iNumberOfFreeSpins == 0)
            {
                AddTransOutFSBonusToQueue(theQueue);
            }
        }
        
        /// <summary>
        /// Counts how many of the four diamond-line spots (reels 6, 8, 16 and 18) hold the respin
        /// symbol, a wild, or an already locked reel. Each hit clears its flag in bDiamondLineLock,
        /// and the result runs from 0 to 4. The flag order does not follow the reel order: reel 6
        /// clears flag 3, 8 clears 1, 16 clears 2, and 18 clears 0.
        /// </summary>
        private int GetRespinFeatureCount(int iSetID)
        {
            int iRespinFeatureCounter = 0;
            // Left Diamond Line
            int iCurrentDiamondLineLockSymbol = (mathModel as DiamondWinnersHDMathModel).GetLockedSymbolForRespin(); 
            
            // IsSymbolIndexEqualTo also locks the matching sub-reel in the respin set,
            // iRespinReelSet, even when iSetID is 0. iRespinReelSet must therefore be set before
            // this is called.
            if(IsSymbolIndexEqualTo(iSetID, 6, iCurrentDiamondLineLockSymbol))
            {
                iRespinFeatureCounter++;
                bDiamondLineLock[3] = false;
            }
            // Center Diamond Line
            if(IsSymbolIndexEqualTo(iSetID, 8, iCurrentDiamondLineLockSymbol))
            {
                iRespinFeatureCounter++;
                bDiamondLineLock[1] = false;
            }
            // Center Diamond Line
            if(IsSymbolIndexEqualTo(iSetID, 16, iCurrentDiamondLineLockSymbol))
            {
                iRespinFeatureCounter++;
                bDiamondLineLock[2] = false;
            }
            // Right Diamond Line
            if(IsSymbolIndexEqualTo(iSetID, 18, iCurrentDiamondLineLockSymbol))
            {
                iRespinFeatureCounter++;
                bDiamondLineLock[0] = false;
            }
            // For the base set, the outer diamond positions are checked only for their side
            // effects: locking and lock sprites. Their results are not counted.
            if(iSetID == 0)
            {
                // Outer diamond positions
                IsSymbolIndexEqualTo(iSetID, 2, iCurrentDiamondLineLockSymbol);
                IsSymbolIndexEqualTo(iSetID, 10, iCurrentDiamondLineLockSymbol);
                IsSymbolIndexEqualTo(iSetID, 14, iCurrentDiamondLineLockSymbol);
                IsSymbolIndexEqualTo(iSetID, 22, iCurrentDiamondLineLockSymbol);
            }
            return iRespinFeatureCounter;
        }
        
        /// <summary>
        /// Returns true when the reel is already locked, or when its landed symbol matches
        /// iSymbolIndex or is a wild (0). On a match it locks the same position in the respin reel
        /// set. For set 0 it also queues lock, explosion and particle sprites for that position, or
        /// temporary sprites when there is no match.
        /// </summary>
        private bool IsSymbolIndexEqualTo(int iSetID, int iReelID, int iSymbolIndex)
        {
            int iRowID = GetRowIDFromReelID(iReelID);
            int iColumnID = GetColumnIDFromReelID(iReelID);
            HydraSlotReel aReel = GetHydraSlotReelFromReelID(iSetID, iReelID);
            // A reel that is already locked counts as a hit without checking its symbol again.
            // This keeps earlier respin wins counted on later recounts.
            if(aReel.GetIsReelLocked())
            {
                return true;
            }
            if(GetSymbolIndexForReel(iSetID, iReelID) == iSymbolIndex || GetSymbolIndexForReel(iSetID, iReelID) == 0)
            {
                //do sprite stuff
                
                HydraStackedReelsReelSet aReelSet = pListReelSets.At(iRespinReelSet) as HydraStackedReelsReelSet;
                (aReelSet.GetReel(iColumnID) as HydraStackedSlotReel).GetSubReel(iRowID).SetReelLocked(true);
                
                if(iSetID == 0)
                {
                    PhantomSprite ps_Explo_Sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[22], aReel.GetReelSymbol(1).GetMidPosition(), 1);
                    PhantomSprite ps_Explo_Sprite_Static = new PhantomSprite();
                    int iSymIndex = aReel.GetReelSymbol(1).GetIndex();
                    ps_Explo_Sprite_Static.CreateFromAnimatingTileMap(assetMap_DW.aeCompAnimations[iSymIndex].Clone() as AnimatingAEComposition);
                    ps_Explo_Sprite_Static.SetMidPosition(aReel.GetReelSymbol(1).GetMidPosition());
                    ps_Explo_Sprite_Static.SetFadeLevel(1);
                    
                    pList_LockRespinSprites.Add(ps_Explo_Sprite);
                    pList_LockRespinSprites.Add(ps_Explo_Sprite_Static);
                    // Particle rings are added only for columns 0, 2 and 4, and only when not
                    // doing insta-spins, so no effects are left over when animations are skipped.
                    if(iColumnID == 0 || iColumnID == 2 || iColumnID == 4)
                    {
                        PhantomSprite ps_Particle_Sprite_Left = new PhantomSprite();
                        if(!bInstaSpinsEnabled)
                        {
                            ps_Particle_Sprite_Left.CreateFromParticleSystem(assetMap_DW.pParticle_RingBox.Clone() as ParticleSystem);
                            ps_Particle_Sprite_Left.SetMidPosition(aReel.GetReelSymbol(1).GetMidPosition());
                            ps_Particle_Sprite_Left.SetFadeLevel(1);
                            ps_Particle_Sprite_Left.StartAnimation();
                            ps_Particle_Sprite_Left.QueueFade(PhantomUtil.PhantomGetTimeMS() + assetMap_DW.pAEComp_RespinFeatureTrigger.GetAnimationDuration(), _FLOAT1, _FLOAT0, _FLOAT1);
                            pList_LockRespinSprites.Add(ps_Particle_Sprite_Left);
                        }
                    }
                }
                
                
                return true;
            }
            else
            {
                // Non-matching base-set positions get sprites in pList_TempLockSprites. These are
                // cleared when the first respin starts spinning, so they show only during the
                // intro.
                if(iSetID == 0)
                {
                    PhantomSprite ps_Explo_Sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DW.aeCompAnimations[22], aReel.GetReelSymbol(1).GetMidPosition(), 1);
                    PhantomSprite ps_Explo_Sprite_Static = new PhantomSprite();
                    int iSymIndex = aReel.GetReelSymbol(1).GetIndex();
                    ps_Explo_Sprite_Static.CreateFromAnimatingTileMap(assetMap_DW.aeCompAnimations[iSymIndex].Clone() as AnimatingAEComposition);
                    ps_Explo_Sprite_Static.SetMidPosition(aReel.GetReelSymbol(1).GetMidPosition());
                    ps_Explo_Sprite_Static.SetFadeLevel(1);
                    
                    pList_TempLockSprites.Add(ps_Explo_Sprite);
                    pList_TempLockSprites.Add(ps_Explo_Sprite_Static);
                }
            }
            return false;
        }
        
        /// <summary>
        /// Counts five-symbol winning lines from the current reel set's dummy paylines. Lines that
        /// are four wilds followed by symbol 1 or 2 still count, but four wilds followed by any
        /// other symbol do not.
        /// </summary>
        protected int GetNumberOfFiveOfAKindPaylines()
        {
            int iNumOf5Diamonds = 0;
            int iReelSetID;
            
            if(m_bDoingFreeSpins)
            {
                iReelSetID = 1;
            }
            else
            {
                iReelSetID = 0;
            }
            PhantomArrayList<WinningLineInfo> five_Of_A_Kind_WinningLines = pListReelSets.At(iReelSetID).GetDummyPaylines(0, 0, m_bDoingFreeSpins);
            
            for(int i = 0; i < five_Of_A_Kind_WinningLines.Size(); i++)
            {
                if(five_Of_A_Kind_WinningLines[i].winningSymbolCount == 5)
                {
                    int iZeroAllowenceCount = 0;
                    // Counts the leading wilds (index 0) on the line and stops at the first symbol
                    // that is not wild.
                    while(iZeroAllowenceCount < five_Of_A_Kind_WinningLines[i].winningSymbolCount)
                    {
                        if(five_Of_A_Kind_WinningLines[i].GetSymbolsInPayline().At(iZeroAllowenceCount).GetIndex() != 0)
                        {
                            break;
                        }
                        iZeroAllowenceCount++;
                    }
                    // For example, wild, wild, wild, wild, 5 gives a count of 4 with a last symbol
                    // of 5, so it is not counted. Five wilds give a count of 5, so they are
                    // counted.
                    if(iZeroAllowenceCount != 4 || (iZeroAllowenceCount == 4 && five_Of_A_Kind_WinningLines[i].GetSymbolsInPayline().At(4).GetIndex() == 2) || (iZeroAllowenceCount == 4 && five_Of_A_Kind_WinningLines[i].GetSymbolsInPayline().At(4).GetIndex() == 1))
                    {
                        iNumOf5Diamonds++;
                    }
                }
            }
            return iNumOf5Diamonds;
        }
        
        private void AddDiamondRespinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonI = new BonusInformation();
            bonI.bHideHUDItems = false;
            bonI.bNeedsToShowPaylineInfo = false;
            bonI.bNeedToShowTriggeredText = false;
            bonI.eTaskType = BonusRoundTasks.BONUS;
            bonI.iUniqueID = 96;
            bonI.fTimeToShowTriggered = 1;
            bonI.fTimeToTransitionOutOf = 1;
            bonI.m_bUsePayoutTaskQueue = false;
            bonI.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonI, theQueue);
            hppRespinWin = null;
        }
        
        private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonI = new BonusInformation();
            bonI.bHideHUDItems = false;
            bonI.bNeedsToShowPaylineInfo = false;
            bonI.bNeedToShowTriggeredText = false;
            bonI.eTaskType = BonusRoundTasks.BONUS;
            bonI.iUniqueID = 95; // Five of a kind bonus round ID
            bonI.fTimeToShowTriggered = 10;
            bonI.fTimeToTransitionOutOf = 10;
            bonI.m_bUsePayoutTaskQueue = false;
            bonI.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonI, theQueue);
        }
        
        private void AddTransInFSBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonI = new BonusInformation();
            bonI.bHideHUDItems = false;
            bonI.bNeedsToShowPaylineInfo = false;
            bonI.bNeedToShowTriggeredText = false;
            bonI.eTaskType = BonusRoundTasks.BONUS;
            bonI.iUniqueID = 93; // Free spins transition in bonus round ID
            bonI.fTimeToShowTriggered = 10;
            bonI.fTimeToTransitionOutOf = 10;
            bonI.m_bUsePayoutTaskQueue = false;
            bonI.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonI, theQueue);
        }
        
        private void AddTransOutFSBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonI = new BonusInformation();
            bonI.bHideHUDItems = false;
            bonI.bNeedsToShowPaylineInfo = false;
            bonI.bNeedToShowTriggeredText = false;
            bonI.eTaskType = BonusRoundTasks.BONUS;
            bonI.iUniqueID = 97; // Free spins transition out bonus round ID
            bonI.fTimeToShowTriggered = 10;
            bonI.fTimeToTransitionOutOf = 10;
            bonI.m_bUsePayoutTaskQueue = false;
            bonI.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonI, theQueue);
        }
        
        private void AddBonus_FreeSpins(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonI = new BonusInformation();
            bonI.bHideHUDItems = false;
            bonI.bNeedsToShowPaylineInfo = true;
            bonI.bNeedToShowTriggeredText = true;
            bonI.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonI.fTimeToShowTriggered = 10;
            bonI.fTimeToTransitionOutOf = 5;
            bonI.m_bUsePayoutTaskQueue = true;
            bonI.iUniqueID = 92; // Free Spins bonus round ID
            bonI.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(iNumBonusSymbolsInPosition);
            SetWinningLinesForBonus(bonI, GetAppropriateReelSetID(), 9);
            AddBonusToQueue(bonI, theQueue);
        }
        /// <summary>
        /// Builds a line from the four outer diamond positions (2, 10, 14 and 22). With a null
        /// bonus info it makes a paid BONUS line from the locked respin symbols and adds it to the
        /// set. Otherwise it collects bonus symbols (9) for the trigger line and attaches them to
        /// the bonus info.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery, long iTotalCredits = 0)
        {
            PhantomArrayList<HydraSymbol> tempPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol aSymbol = null;
            
            int iSetID = iSetIDToQuery;
            int iRowID;
            int iColumnID;
            bool bTotalLogic = pBonusInfo == null;
            
            WinningLineInfo theWinningLine = new WinningLineInfo();
            theWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            
            for(iRowID = 0; iRowID < 5; iRowID++)
            {
                for(iColumnID = 0; iColumnID < 5; iColumnID++)
                {
                    // The arguments go in as (column, row), while InitReelSet passes (row,
                    // column). Because both loops run 0-4, the same 25 positions are visited
                    // either way.
                    int iReelID = (mathModel as DiamondWinnersHDMathModel).GetReelIDFromWindowPosition(iColumnID, iRowID);
                    HydraSlotReel aReel = GetHydraSlotReelFromReelID(iSetID, iReelID);
                    aSymbol = aReel.GetReelSymbol(1);
                    if(iReelID == 2 || iReelID == 10 || iReelID == 14 || iReelID == 22)
                    {
                        if(bTotalLogic)
                        {
                            if((mathModel as DiamondWinnersHDMathModel).GetLockedSymbolForRespin() == aSymbol.GetIndex())
                            {
                                theWinningLine.AddSymbolOfInterest(iRowID, iColumnID);
                                theWinningLine.SetWinningHydraSymbol(aSymbol);
                                tempPayline.Add(aSymbol);
                            }
                        }
                        else if(aSymbol.GetIndex() == 9)
                        {
                            theWinningLine.AddSymbolOfInterest(iRowID, iColumnID);
                            theWinningLine.SetWinningHydraSymbol(aSymbol);
                            tempPayline.Add(aSymbol);
                        }
                    }
                }
            }
            theWinningLine.winningSymbolCount = tempPayline.Size();
            theWinningLine.SetSymbolsInPayline(tempPayline);
            
            if(bTotalLogic)
            {
                theWinningLine.creditsWon = iTotalCredits;
                theWinningLine.winningLineType = WinningLineTypes.BONUS;
                theWinningLine.text = GetBonusPaidText(iTotalCredits);
                theWinningLine.payboxColor = new PhantomColor(253f/255f, 140f/255f, 0f/255f, 1f);
                pListReelSets.At(iSetID).AddWinningLine(theWinningLine);
            }
            else
            {
                if(pBonusInfo.bNeedsToShowPaylineInfo)
                {
                    pListReelSets.At(iSetID).AddWinningLine(theWinningLine);
                }
                pBonusInfo.line = theWinningLine;
            }
        }
        private HydraReelSet GetAppropriateReelSet()
        {
            return pListReelSets.At(GetAppropriateReelSetID());
        }
        
        /// <summary>
        /// The first active reel set wins. With none active, it falls back to set 0.
        /// </summary>
        private int GetAppropriateReelSetID()
        {
            for(int i = 0; i < 4; i++)
            {
                if(pListReelSets.At(i).GetIsActive())
                {
                    return i;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Transition-in (93) is tested on its own, so its else-if chain starts again at 97. Only
        /// one ID is active at a time, so only one branch runs.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus(); // This calls the bonus's Init methods in HydraSlotMachine.cs
            if(GetCurrentBonusID() == 93)
            {
                InitFSTransIn();
            }
            if(GetCurrentBonusID() == 97)
            {
                InitFSTransOut();
            }
            else if(GetCurrentBonusID() == 95)
            {
                InitFiveOfAKind();
            }
            else if(GetCurrentBonusID() == 96)
            {
                InitDiamondRespin();
            }
        }
        public override void UpdateBonus()
        {
            base.UpdateBonus(); // This calls the bonus's Update methods in HydraSlotMachine.cs
            if(GetCurrentBonusID() == 93)
            {
                UpdateFSTransIn();
            }
            if(GetCurrentBonusID() == 97)
            {
                UpdateFSTransOut();
            }
            else if(GetCurrentBonusID() == 95)
            {
                UpdateFiveOfAKind();
            }
            else if(GetCurrentBonusID() == 96)
            {
                UpdateDiamondRespin();
            }
        }
        
        /// <summary>
        /// Starts the diamond respin. It fades in the respin plate, plays the trigger animation and
        /// intro sound (then a looping sound after it), hides every sub-reel of the respin set
        /// except the four diamond-line reels, counts the spots already won on the base set, and
        /// switches to the respin set.
        /// </summary>
        private void InitDiamondRespin()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            float fFrameEnterDuration = pSprite_RespinFeatureTrigger.GetAnimatingTileMap().GetAnimationDuration();
            
            //Fade in plate
            pSprite_DiamondLine_ReelPlate.QueueFade(fCurTime, _FLOAT0, _FLOAT1, 0);
            
            pSprite_RespinFeatureTrigger.SetFadeLevel(1);
            pSprite_RespinFeatureTrigger.StartAnimation();
            pSprite_RespinFeatureTrigger.QueueFade(fCurTime + pSprite_RespinFeatureTrigger.GetAnimatingTileMap().GetAnimationDuration(), 1, 0, 500);
            assetMap_DW.pSample_ReSpin_TransIn.Play();
            pSprite_SoundSprite.QueuePlaySound(fCurTime + assetMap_DW.pSample_ReSpin_TransIn.GetSampleLength(), assetMap_DW.pSample_ReSpin_Loop, true);
            //Deactivate reel set
            HydraStackedReelsReelSet theRespinSet = pListReelSets.At(iRespinReelSet) as HydraStackedReelsReelSet;
            for(int iColumnID = 0; iColumnID < 5; ++iColumnID)
            {
                for(int iRowID = 0; iRowID < 5; ++iRowID)
                {
                    (theRespinSet.GetReel(iColumnID) as HydraStackedSlotReel).GetSubReel(iRowID).SetInvisible();
                }
            }
            
            //Activate Part of Diamond Line
            GetHydraSlotReelFromReelID(iRespinReelSet, 6).SetVisible();
            GetHydraSlotReelFromReelID(iRespinReelSet, 8).SetVisible();
            GetHydraSlotReelFromReelID(iRespinReelSet, 16).SetVisible();
            GetHydraSlotReelFromReelID(iRespinReelSet, 18).SetVisible();
            
            //Get Respin Wins and lock appropriate diamond symbols
            iRespinFeatureCount = GetRespinFeatureCount(0);
            ToggleReelSetOn(iRespinReelSet);
            
            bHasSpinInBonus = false;
            // With insta-spins no timer is queued, so UpdateDiamondRespin runs its first state on
            // the very next update.
            if(!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(fCurTime, fFrameEnterDuration);
            }
        }
        
        /// <summary>
        /// Fills the respin payout plate with five tiers. Tier i reads the respin pay for i + 4
        /// symbols, times 40, times the bet per line. The current tier, iRespinFeatureCount, is
        /// shown in the colour font and the others in grey. It returns the animation time of the
        /// number graphic, which is also used as the plate's display time.
        /// </summary>
        private float QueueRespinBonusPlate(float fTime)
        {
            // iRespinFeatureCount indexes the number animations, so it must lie within
            // pAEComp_RespinBonusNumber's bounds. It runs from 0 to 4 here.
            pSprite_RespinBonusNumber.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinBonusNumber[iRespinFeatureCount]);
            float fDuration = pSprite_RespinBonusNumber.GetAnimatingTileMap().GetAnimationDuration();
            
            assetMap_DW.pSample_ReSpin_FirstWin.Play();
            pSprite_RespinBonusNumber.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 1250, assetMap_DW.pSample_ReSpin_WinsFinish);
            for(int i = 0; i < 5; ++i)
            {
                int iMostValuableDiamondSymbol = (mathModel as DiamondWinnersHDMathModel).GetLockedSymbolForRespin();
                long curr_val = (mathModel as DiamondWinnersHDMathModel).GetRespinDiamondPay(iMostValuableDiamondSymbol, i + 4)*40;
                // A negative pay marks a jackpot tier. Symbols 1, 2 and 3 take jackpots 0, 1 and
                // 2, and any other symbol takes jackpot 3. The jackpot value replaces the value
                // that was multiplied by 40.
                if(curr_val < 0)
                {
                    if(iMostValuableDiamondSymbol == 1)
                    {
                        curr_val = (mathModel as DiamondWinnersHDMathModel).GetJackpotPay(0);
                    }
                    else if(iMostValuableDiamondSymbol == 2)
                    {
                        curr_val = (mathModel as DiamondWinnersHDMathModel).GetJackpotPay(1);
                    }
                    else if(iMostValuableDiamondSymbol == 3)
                    {
                        curr_val = (mathModel as DiamondWinnersHDMathModel).GetJackpotPay(2);
                    }
                    else
                    {
                        curr_val = (mathModel as DiamondWinnersHDMathModel).GetJackpotPay(3);
                    }
                }
                PhantomSprite marquee_Payoutlevel_Text = new PhantomSprite();
                //change font color of selected diamond win level to dark
                if(i == iRespinFeatureCount)
                {
                    // Plate layers 19 to 23 belong to the five tiers, with the current tier's
                    // layer turned off. Layers 66 to 70 are replaced by the tier amount text.
                    pSprite_RespinPLT.GetAEComp().GetLayer(19 + i).SetDisabled(true);
                    marquee_Payoutlevel_Text.CreateFromText(string.Empty, assetMap_DW.pFont_Color);
                }
                else
                {
                    pSprite_RespinPLT.GetAEComp().GetLayer(19 + i).SetDisabled(false);
                    marquee_Payoutlevel_Text.CreateFromText(string.Empty, assetMap_DW.pFont_Grey);
                }
                marquee_Payoutlevel_Text.SetText(HydraUtil.GetMoneyStringFromPennies(curr_val * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1));
                marquee_Payoutlevel_Text.SetDrawWithinWidth(assetMap_DW.coordLoader.GetRect(26).w);
                pSprite_RespinPLT.GetAEComp().ReplaceLayerWithPhantomSprite(66 + i, marquee_Payoutlevel_Text);
            }
            // At four spots, layers 33 to 65 are switched on. HandleSpinEnded switches them off
            // again.
            if(iRespinFeatureCount == 4)
            {
                for(int i = 33; i <= 65; i++)
                {
                    pSprite_RespinPLT.GetAEComp().SetLayerDisabled(i, false);
                }
            }
            
            
            pSprite_RespinPLT.SetFadeLevel(1);
            pSprite_RespinPLT.StartAnimation();
            pSprite_RespinPLT.QueueFade(fTime + fDuration, 1, 0, 1);
            
            
            int iMostValuableDiamondSymbol2 = (mathModel as DiamondWinnersHDMathModel).GetLockedSymbolForRespin();
            // Picks which layers of the symbol graphic match the locked respin symbol. Layer 0 is
            // always off. Symbol 1 uses layer 1, symbol 2 uses layers 2 and 3, and symbol 3 uses
            // layer 4. Any symbol above 3 shows layers 5 to 9 together, and layer 10 is always
            // off. The offset of one from layer 3 on is deliberate.
            for(int i = 0; i < 10; ++i)
            {
                if(i == 0)
                {
                    pSprite_RespinSYM.GetAEComp().GetLayer(i).SetDisabled(true);
                }
                else if(i == 1)
                {
                    if(i == iMostValuableDiamondSymbol2)
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i).SetDisabled(false);
                    }
                    else
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i).SetDisabled(true);
                    }
                    
                }
                else if(i == 2)
                {
                    if(i == iMostValuableDiamondSymbol2)
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i).SetDisabled(false);
                        pSprite_RespinSYM.GetAEComp().GetLayer(i + 1).SetDisabled(false);
                    }
                    else
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i).SetDisabled(true);
                        pSprite_RespinSYM.GetAEComp().GetLayer(i + 1).SetDisabled(true);
                    }
                }
                else if(i == 3)
                {
                    if(i == iMostValuableDiamondSymbol2)
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i + 1).SetDisabled(false);
                    }
                    else
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i + 1).SetDisabled(true);
                    }
                }
                else if(i <= 8)
                {
                    if(iMostValuableDiamondSymbol2 > 3)
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i + 1).SetDisabled(false);
                    }
                    else
                    {
                        pSprite_RespinSYM.GetAEComp().GetLayer(i + 1).SetDisabled(true);
                    }
                }
                else if(i == 9)
                {
                    pSprite_RespinSYM.GetAEComp().GetLayer(i + 1).SetDisabled(true);
                }
            }
            pSprite_RespinSYM.SetFadeLevel(1);
            pSprite_RespinSYM.StartAnimation();
            pSprite_RespinSYM.QueueFade(fTime + fDuration, 1, 0, 1);
            // Each diamond line layer is shown only once its spot is won, since won spots have
            // their flag cleared to false.
            for(int i = 0; i < bDiamondLineLock.Length; ++i)
            {
                pSprite_RespinDiamondLine.GetAEComp().GetLayer(i).SetDisabled(bDiamondLineLock[i]);
            }
            pSprite_RespinDiamondLine.SetFadeLevel(1);
            pSprite_RespinDiamondLine.StartAnimation();
            pSprite_RespinDiamondLine.QueueFade(fTime + fDuration, 1, 0, 1);
            
            pSprite_RespinBonusNumber.SetFadeLevel(1);
            pSprite_RespinBonusNumber.StartAnimation();
            pSprite_RespinBonusNumber.QueueFade(fTime + fDuration, 1, 0, 1);
            return fDuration;
        }

        private void MakeMainReelSetVisible()
        {
            for(int i = 0; i < 4; ++i)
            {
                if(i == 0)
                {
                    pListReelSets.At(i).SetIsVisible(true);
                }
                else
                {
                    pListReelSets.At(i).SetIsVisible(false);
                }
            }
        }
        /// <summary>
        /// Queues the tally of the respin win: count-up, entry rays, a timer to restore the main
        /// reel set, exit and sound changes. It returns a fixed 6000 ms, which covers the 5000 ms
        /// hold and the 1000 ms exit. With insta-spins it does nothing and returns 0.
        /// </summary>
        private float QueueRespinTallyPlate(float fTime)
        {
            if(bInstaSpinsEnabled)
            {
                pSprite_SoundSprite.QueueStopSound(fTime, assetMap_DW.pSample_ReSpin_Loop);
                return 0;
            }
            // Counts up the pay times the bet per line over 3200 ms, starting 300 ms in.
            // hppRespinWin must not be null here.
            m_Accumulator_RespinTally.Add(hppRespinWin.pay * m_iBetPerLine, 3200, fTime + 300);
            m_Accumulator_RespinTally.AttachBangupAndStinger(assetMap_DW.pSample_ReSpin_CreditRack, assetMap_DW.pSample_FS_CreditStop);
            //Convert Number to Money, and show it ~ 2:05
            pSprite_CreditsWonTallyFont.QueueFade(fTime + 300, 0, 1, 1f);
            //Start Red rays "sync start" ~ 2:04-06
            pSprite_CreditsWonTallyEnter.QueueFade(fTime, 0, 1, 1f);
            pSprite_CreditsWonTallyEnter.QueueStartAnimation(fTime);
            //Disable the bonus reel sets, and reenable the main one for faster reel responsiveness.
            HydraTime.StartTimer(fTime - PhantomUtil.PhantomGetTimeMS() + 500f , false, -1, MakeMainReelSetVisible);
            
            fTime += 5000;
            
            pSprite_SoundSprite.QueueStopSound(fTime, assetMap_DW.pSample_ReSpin_Loop);
            pSprite_SoundSprite.QueuePlaySound(fTime, assetMap_DW.pSample_ReSpin_TransOut);
            //Money vanishes ~ 2:30
            pSprite_CreditsWonTallyEnter.QueueFade(fTime, 1, 0, 1f);
            pSprite_CreditsWonTallyFont.QueueFade(fTime, 1, 0, 1f);
            
            pSprite_CreditsWonTallyExit.QueueFade(fTime, 0, 1, 1f);
            pSprite_CreditsWonTallyExit.QueueStartAnimation(fTime);
            //END ON TRAIN
            fTime += 1000;
            
            pSprite_CreditsWonTallyExit.QueueFade(fTime, 1, 0, 1f);
            float fDuration = 6000;
            return fDuration;
        }
        
        /// <summary>
        /// The respin state machine, advanced only once the dummy timer is idle. State 0 shows the
        /// payout plate, 1 starts a spin, 2 waits for reel events, and 3 pays and cleans up.
        /// HandleReelLandedEventForSubReels moves the state from 2 to 0 or 3.
        /// </summary>
        private void UpdateDiamondRespin()
        {
            if(pSprite_DummyTimer.ActionsComplete())
            {
                float fCurTime = PhantomUtil.PhantomGetTimeMS();
                if(iRespinBonusState == 0)
                {
                    float fDuration = QueueRespinBonusPlate(fCurTime);
                    if(!bInstaSpinsEnabled)
                    {
                        pSprite_DummyTimer.QueueDummyAction(fCurTime, fDuration);
                    }
                    iRespinBonusState = 1;
                    // When all four spots are already won after a spin, the plate and the tally
                    // are chained into one wait and the machine jumps straight to state 3, with no
                    // further spin.
                    if(bHasSpinInBonus && iRespinFeatureCount == 4)
                    {
                        fCurTime += fDuration;
                        fDuration = QueueRespinTallyPlate(fCurTime);
                        if(!bInstaSpinsEnabled)
                        {
                            pSprite_DummyTimer.QueueDummyAction(fCurTime, fDuration);
                        }
                        pSprite_DiamondLine_ReelPlate.QueueFade(fCurTime + 250, 1, 0, 0);
                        iRespinBonusState = 3;                        
                    }
                }
                else if(iRespinBonusState == 1)
                {
                    // With all four spots won, the first reel spins for 1 ms, so the final spin
                    // finishes almost at once. Otherwise the spin lasts 500 ms.
                    if(iRespinFeatureCount == 4)
                    {
                        SetFirstReelSpinDuration(1);
                    }
                    else
                    {
                        SetFirstReelSpinDuration(500);
                    }
                    // iRespinBonusState 2 also makes PaidForSpin return false, so this respin
                    // costs no bet.
                    iRespinBonusState = 2;//Start the reels spinning
                    SetAllReelsToSpin();
                    bHasSpinInBonus = true;
                    pList_TempLockSprites.Clear();
                }
                else if(iRespinBonusState == 2)
                {
                    //spinning, should be handling itself with reel events.
                }
                else if(iRespinBonusState == 3)
                {
                    // Cleanup order matters. The respin set is unlocked and reel set 0 is switched
                    // on before the win line is added to set 0. The accumulator and lock sprites
                    // are cleared before the spin-ended event and the payout check.
                    UnlockAllReelsFromSet(iRespinReelSet);
                    ToggleReelSetOn(0);
                    // hppRespinWin must have been set by CheckForRespinWin by this point, or this
                    // throws on null.
                    SetWinningLinesForBonus(null, 0, hppRespinWin.pay * m_iBetPerLine);
                    SetFirstReelSpinDuration(500);
                    m_Accumulator_RespinTally.Reset();
                    pList_LockRespinSprites.Clear();
                    SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());//Let slot machine know we are done with our bonus.
                    CheckPayoutStatus();
                }
            }
        }
        
        private void InitFiveOfAKind()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            float fFrameEnterDuration = pSprite_FiveOfAKind.GetAnimatingTileMap().GetAnimationDuration();
            if(!bInstaSpinsEnabled)
            {
                pSprite_FiveOfAKind.SetFadeLevel(1);
                pSprite_FiveOfAKind.StartAnimation();
                assetMap_DW.pSample_BG_Five_Of_A_Kind.Play();
                
                pSprite_FiveOfAKind.QueueFade(fCurTime + pSprite_FiveOfAKind.GetAnimatingTileMap().GetAnimationDuration(), 1, 0, 500);
                pSprite_DummyTimer.QueueDummyAction(fCurTime, fFrameEnterDuration);
            }
        }
        
        private void UpdateFiveOfAKind()
        {
            if(pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        
        /// <summary>
        /// Builds an empty [set][reel][subreel] stop table, filled with zeros, for the cheat
        /// window.
        /// </summary>
        public static int[][][] CreateActiveReelStops(int iReelSetCount, int iReelCount, int iSubReelCount)
        {
            int i, j;

            int[][][] iStopIDs = new int[iReelSetCount][][];
            for (i = 0; i < iReelSetCount; i++)
            {
                iStopIDs[i] = new int[iReelCount][];
                for (j = 0; j < iReelCount; j++)
                {
                    iStopIDs[i][j] = new int[iSubReelCount];
                }
            }
            return iStopIDs;
        }
        
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            
            int[][][] iStopIDs = CreateActiveReelStops(3, 5, 5);
            
            iStopIDs[0][0][2] = 9;
            iStopIDs[0][2][0] = 7;
            iStopIDs[0][2][4] = 10;
            iStopIDs[0][4][2] = 11;
            
            pCheatWindow.ActivateFreeSpinCheat(iStopIDs);
            pCheatWindow.AddCustomCheat("Kill Free Spins", new HydraPhantomButton.HandleButtonEvent(Cheat_KillFreeSpins), true);
        }

        /// <summary>
        /// If the reels are spinning, the count goes to 0 so the current spin is the last.
        /// Otherwise it goes to 1 so that one more spin plays.
        /// </summary>
        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            if(AreAnyReelsSpinning())
            {
                SetNumberOfFreeSpins( 0 );
            }
            else
            {
                SetNumberOfFreeSpins( 1 );
            }
        }
        /// <summary>
        /// The math model keeps its own count of remaining free spins, so it is kept in step with
        /// the base count.
        /// </summary>
        public override void SetNumberOfFreeSpins(int value)
        {
            base.SetNumberOfFreeSpins(value);
            (mathModel as DiamondWinnersHDMathModel).CheatFreeSpinsRemaining( value );
        }

        /// <summary>
        /// With insta-spins the sub-reel landed events are not raised one by one, so each of the
        /// five sub-reels of the landed column is handled here. Otherwise the respin and
        /// anticipation logic would never run.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);//This runs our sound calls, so do the base method first, as it merely broadcasts messages.
            //Fast forward through animation requirements when skipping sub-reel stops
            if(bInstaSpinsEnabled)
            {
                HydraStackedSlotReel theReel = pListReelSets.At(reelSetID).GetReel(reelID) as HydraStackedSlotReel;
                for  (int i = 0; i < 5; ++i)
                {
                    HandleReelLandedEventForSubReels(theReel.GetSubReel(i).GetSlotReelID());
                }
            }
        }
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            if(!bInstaSpinsEnabled)
            {
                int iSymbolCount;
                SlotEventShowWinningLine evShowLine = e as SlotEventShowWinningLine;
                WinningLineInfo theWinningLine = evShowLine.winningLines.At(evShowLine.currentShowingIndex);
                
                for(iSymbolCount = 0; iSymbolCount < theWinningLine.winningSymbolCount; iSymbolCount++)
                {
                    HydraSymbol aSymbol = theWinningLine.GetSymbolsInPayline().At(iSymbolCount);
                    if(aSymbol.GetIndex() == 2)
                    {
                        aSymbol.ClearListOfAECompsAsSymbolsAnimations();
                        aSymbol.SetAECompAsSymbolAnimation(assetMap_DW.aeCompAnimations[27].Clone() as AnimatingAEComposition);
                        aSymbol.SetSymbolAsDirty();
                        aSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
                    }
                    else if(aSymbol.GetIndex() == 1)//Symbol Jackpot
                    {
                        aSymbol.ClearListOfAECompsAsSymbolsAnimations();
                        aSymbol.SetAECompAsSymbolAnimation(assetMap_DW.aeCompAnimations[26].Clone() as AnimatingAEComposition);
                        aSymbol.SetSymbolAsDirty();
                        aSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
                    }
                    else if(aSymbol.GetIndex() == 3)//Symbol Major
                    {
                        aSymbol.ClearListOfAECompsAsSymbolsAnimations();
                        aSymbol.SetAECompAsSymbolAnimation(assetMap_DW.aeCompAnimations[28].Clone() as AnimatingAEComposition);
                        aSymbol.SetSymbolAsDirty();
                        aSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
                    }
                }
            }
        }
        
        public override void HandleSpinEnded(SlotEvent e)
        {
            base.HandleSpinEnded(e);
           for(int i = 33; i <= 65; i++)
            {
                pSprite_RespinPLT.GetAEComp().SetLayerDisabled(i, true);
            }
        }
        
        /// <summary>
        /// In a respin, a stop sound plays when the last visible reel in column 1 or 3 lands. That
        /// is reel 6 once its line is won (else reel 8), or reel 16 (else 18). The flags checked
        /// are lines 1 and 0. Reel 8 or 18 still plays even after 6 or 16 has played.
        /// </summary>
        private void PlayReelStopSoundIfLastReelInColumnForRespinBonus(int iReelID, int iColumnID)
        {
            if(iColumnID != 1 && iColumnID != 3) { return; }
            if(iColumnID == 1)
            {
                if(!bDiamondLineLock[1] && iReelID == 6)
                {
                    assetMap_DW.pSample_BG_ReelStops.Play();
                }
                else if(iReelID == 8)
                {
                    assetMap_DW.pSample_BG_ReelStops.Play();
                }
            }
             else if(iColumnID == 3)
            {
                if(!bDiamondLineLock[0] && iReelID == 16)
                {
                    assetMap_DW.pSample_BG_ReelStops.Play();
                }
                else if(iReelID == 18)
                {
                    assetMap_DW.pSample_BG_ReelStops.Play();
                }
            }            
        }

        
        /// <summary>
        /// Chains sub-reel stops across columns. When the last sub-reel of a column lands, the next
        /// column is told to stop, so the columns settle left to right. The landing of column 4
        /// ends a respin round and decides whether it repeats or pays out.
        /// </summary>
        private void HandleReelLandedEventForSubReels(int iReelID)
        {
            int iCurReelSetID = GetAppropriateReelSetID();
            
            
            int iRowID = GetRowIDFromReelID(iReelID);
            int iColumnID = GetColumnIDFromReelID(iReelID);
            
            HydraStackedReelsReelSet theReelSet = pListReelSets.At(iCurReelSetID) as HydraStackedReelsReelSet;
            
            // bLastSubReelInStack marks column 4, the rightmost column, and bLastReelInColumn
            // marks row 4. Which reel counts as "last" depends on these being 4, matching the 5x5
            // grid.
            bool bLastSubReelInStack = (iColumnID >= 4);
            bool bLastReelInColumn = (iRowID >= 4);
            if(!bLastSubReelInStack)
            {
                // Once all four diamond-line spots are won, the remaining columns are stopped
                // after 1 ms, so they finish almost at once.
                if(iRespinFeatureCount == 4)
                {
                    theReelSet.StopReel(iColumnID + 1, 1);
                }
                else if(iCurReelSetID == 2 || iCurReelSetID == 3)//respin bonus
                {
                    PlayReelStopSoundIfLastReelInColumnForRespinBonus(iReelID, iColumnID);
                    theReelSet.StopReel(iColumnID + 1, 175);
                }
                else if(bLastReelInColumn || (m_DoingFreeSpins && iColumnID == 2 && iRowID == 3))
                {
                    theReelSet.StopReel(iColumnID + 1, 175);
                    if(m_DoingFreeSpins)
                    {
                        LockAnyNewWildSymbolsThatLandOnDiamondLine(iColumnID);
                    }
                }
            }
            else
            {
                // Only the respin set's own last column, and only while the reels are spinning
                // (state 2), decides the next respin step. Other reel sets reaching column 4 do
                // nothing here.
                if(iCurReelSetID == iRespinReelSet && bLastSubReelInStack && iRespinBonusState == 2)
                {
                    // Recounts the diamond-line spots after the spin. Any gain restarts the cycle
                    // at state 0 (show the plate, then spin again). No gain queues the tally and
                    // moves to state 3 to pay out.
                    int fRespinFeatureCount = GetRespinFeatureCount(iRespinReelSet);
                    if(fRespinFeatureCount > iRespinFeatureCount)
                    {
                        iRespinFeatureCount = fRespinFeatureCount;
                        iRespinBonusState = 0;
                    }
                    else
                    {
                        float fCurTime = PhantomUtil.PhantomGetTimeMS();
                        float fDuration = QueueRespinTallyPlate(fCurTime);
                        if(!bInstaSpinsEnabled)
                        {
                            pSprite_DummyTimer.QueueDummyAction(fCurTime, fDuration);
                        }
                        pSprite_DiamondLine_ReelPlate.QueueFade(fCurTime + 250, 1, 0, 0);
                        iRespinBonusState = 3;
                    }
                }
            }
            //Add explosion animations when there is a wildcard in respin bonus
			if(iRespinBonusState == 2)
            {
                HydraSlotReel aReel = GetHydraSlotReelFromReelID(iCurReelSetID, iReelID);
                HydraSymbol aSymbol = aReel.GetReelSymbol(1);
                if(GetSymbolIndexForReel(iCurReelSetID, iReelID) == (mathModel as DiamondWinnersHDMathModel).GetLockedSymbolForRespin() || GetSymbolIndexForReel(iCurReelSetID, iReelID) == 0)
                {
                    if(GetHydraSlotReelFromReelID(iCurReelSetID, iReelID).iFadeState == ReelFadeStates.VISIBLE)
                    {
                        PhantomSprite ps_Explo_Sprite = new PhantomSprite();
                        ps_Explo_Sprite.CreateFromAnimatingTileMap(assetMap_DW.pAEComp_RespinExplosion.Clone() as AnimatingAEComposition);
                        ps_Explo_Sprite.SetMidPosition(aSymbol.GetMidPosition());
                        ps_Explo_Sprite.SetFadeLevel(1);
                        ps_Explo_Sprite.StartAnimation();
                        ps_Explo_Sprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + assetMap_DW.pAEComp_RespinExplosion.GetAnimationDuration(), 1, 0, 1);
                        assetMap_DW.pSample_ReSpin_SymbolHit.Play();
                        pList_LockRespinSprites.Add(ps_Explo_Sprite);
                    }
                }
            }
            // In the base game, bonus symbols (index 9) on reels 2, 10, 14 and 22 build
            // anticipation. Effects fire only when the running count and the reel match, for
            // example the third bonus landing on reel 14. Out-of-order landings add to the count
            // without any effect.
            if(!m_DoingFreeSpins)
            {
                if(iReelID == 2 || iReelID == 10 || iReelID == 14 || iReelID == 22)
                {
                    if(GetSymbolIndexForReel(iCurReelSetID, iReelID) == 9)
                    {
                        iNumBonusSymbolsInPosition++;
                        // iNumBonusSymbolsInPosition is reset each spin in
                        // ResetSpinBasedVariables. The same count later sets how many free spins
                        // are awarded.
                        if(iNumBonusSymbolsInPosition == 1 && iReelID == 2)
                        {
                            assetMap_DW.pSample_BG_Bonus_Symbol_Ant[0].Play();
                            pList_AnticipationSprites_ForBonusSymbols.At(0).StartAnimation();
                        }
                        else if(iNumBonusSymbolsInPosition == 3 && iReelID == 14)
                        {
                            assetMap_DW.pSample_BG_Bonus_Symbol_Ant[1].Play();
                            pList_AnticipationSprites_ForBonusSymbols.At(1).StartAnimation();
                            pList_AnticipationSprites_ForBonusSymbols.At(2).StartAnimation();
                        }
                        else if(iNumBonusSymbolsInPosition == 4 && iReelID == 22)
                        {
                            assetMap_DW.pSample_BG_Bonus_Symbol_Ant[2].Play();
                        }
                    }
                } 
            }
        }
        
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            pListReelSets.At(1).SetIsActive(false);
            pListReelSets.At(1).SetIsVisible(false);
            pListReelSets.At(1).SetDoBroadcastLineInfo(false);
            
            pListReelSets.At(0).SetIsActive(true);
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);
        }
        protected override void StopAllAmbientSounds()
        {
            base.StopAllAmbientSounds();
            GetIntroMusic().Stop();
        }
        
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            sprite_Dividers.Draw();

            for(int i = 0; i < pList_TempLockSprites.Size(); i++)
            {
                pList_TempLockSprites.At(i).Draw();
            } 
            
            for(int i = 0; i < pList_LockRespinSprites.Size(); i++)
            {
                pList_LockRespinSprites.At(i).Draw();
            } 
            pSprite_DiamondLine_SYM_Frames.Draw();
            pSprite_DL_Frame_Particles.Draw();
            for(int i = 0; i < pList_AnticipationSprites_ForBonusSymbols.Size(); i++)
            {
                pList_AnticipationSprites_ForBonusSymbols.At(i).Draw();
            }
            for(int i = 0; i < pList_JewelExpolosionBoxSprites.Size(); i++)
            {
                pList_JewelExpolosionBoxSprites.At(i).Draw();
            }
        }
        
        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
        }
        
        public override void RenderGameOverlay()
        {
            pSprite_FiveOfAKind.Draw();
            
            pSprite_RespinPLT.Draw();
            pSprite_RespinSYM.Draw();
            pSprite_RespinDiamondLine.Draw();
            
            pSprite_RespinFeatureTrigger.Draw();
            pSprite_RespinBonusNumber.Draw();
            
            pSprite_CreditsWonTallyEnter.Draw();
            pSprite_CreditsWonTallyExit.Draw();
            pSprite_CreditsWonTallyFont.Draw();
            
            pSprite_FS_RisingPinkBlobs.Draw();
            pSprite_FS_TRN_IN.Draw();
            pSprite_FS_PressToStart.Draw();
        }
        
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
            UpdateSprites();
        }
        
        public override void UpdateGame()
        {
            base.UpdateGame();
            m_Accumulator_RespinTally.Update(SlotMachineDenominations.PENNY, false, m_iBetPerLine);
        }
        
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }
        
        private void UpdateSprites()
        {
            sprite_Dividers.Update();
            pSprite_BG_ReelPlate.Update();
            pSprite_FS_ReelPlate.Update();
            pSprite_DiamondLine_ReelPlate.Update();
            
            pSprite_FS_RisingPinkBlobs.Update();
            pSprite_FS_TRN_IN.Update();
            pSprite_FS_PressToStart.Update();
            
            pSprite_DummyTimer.Update();
            pSprite_SoundSprite.Update();
            
            pSprite_FiveOfAKind.Update();
            
            pSprite_RespinPLT.Update();
            pSprite_RespinSYM.Update();
            pSprite_RespinDiamondLine.Update();
            
            pSprite_RespinFeatureTrigger.Update();
            pSprite_RespinBonusNumber.Update();
            
            pSprite_CreditsWonTallyEnter.Update();
            pSprite_CreditsWonTallyExit.Update();
            pSprite_CreditsWonTallyFont.Update();
            for(int i = 0; i < pList_TempLockSprites.Size(); i++)
            {
                pList_TempLockSprites.At(i).Update();
            }
            for(int i = 0; i < pList_LockRespinSprites.Size(); i++)
            {
                pList_LockRespinSprites.At(i).Update();
            } 
            pSprite_DiamondLine_SYM_Frames.Update();
            pSprite_DL_Frame_Particles.Update();
            for(int i = 0; i < pList_AnticipationSprites_ForBonusSymbols.Size(); i++)
            {
                pList_AnticipationSprites_ForBonusSymbols.At(i).Update();
            }
            for(int i = 0; i < pList_JewelExpolosionBoxSprites.Size(); i++)
            {
                pList_JewelExpolosionBoxSprites.At(i).Update();
            }
        }
        
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            pSprite_BG_ReelPlate.Draw();
            pSprite_FS_ReelPlate.Draw();
            pSprite_DiamondLine_ReelPlate.Draw();
        }
        
        /// <summary>
        /// Maps (column, row) to a coordinate-loader rect index. The indices run backwards in both
        /// directions: column 0 covers 24-20 from row 0 to row 4, and column 4 covers 4-0.
        /// Reordering these cases moves reels on screen, not just in logic.
        /// </summary>
        private PhantomRect GetRectForReel(int iColumnID, int iRowID)
        {
            int iCoordIndex = -1;
            switch(iRowID)
            {
                case 0:
                    // An out-of-range row or column leaves the index at -1, which is then handed
                    // to GetRect unchanged.
                    switch(iColumnID)
                    {
                        case 0:
                            iCoordIndex = 24;
                            break;
                            case 1:
                            iCoordIndex = 19;
                            break;
                        case 2:
                            iCoordIndex = 14;
                            break;
                        case 3:
                            iCoordIndex = 9;
                            break;
                        case 4:
                            iCoordIndex = 4;
                            break;
                    }
                    break;
                case 1:
                    switch(iColumnID)
                    {
                        case 0:
                            iCoordIndex = 23;
                            break;
                            case 1:
                            iCoordIndex = 18;
                            break;
                        case 2:
                            iCoordIndex = 13;
                            break;
                        case 3:
                            iCoordIndex = 8;
                            break;
                        case 4:
                            iCoordIndex = 3;
                            break;
                    }
                    break;
                case 2:
                    switch(iColumnID)
                    {
                        case 0:
                            iCoordIndex = 22;
                            break;
                            case 1:
                            iCoordIndex = 17;
                            break;
                        case 2:
                            iCoordIndex = 12;
                            break;
                        case 3:
                            iCoordIndex = 7;
                            break;
                        case 4:
                            iCoordIndex = 2;
                            break;
                    }
                    break;
                case 3:
                    switch(iColumnID)
                    {
                        case 0:
                            iCoordIndex = 21;
                            break;
                            case 1:
                            iCoordIndex = 16;
                            break;
                        case 2:
                            iCoordIndex = 11;
                            break;
                        case 3:
                            iCoordIndex = 6;
                            break;
                        case 4:
                            iCoordIndex = 1;
                            break;
                    }
                    break;
                case 4:
                    switch(iColumnID)
                    {
                        case 0:
                            iCoordIndex = 20;
                            break;
                            case 1:
                            iCoordIndex = 15;
                            break;
                        case 2:
                            iCoordIndex = 10;
                            break;
                        case 3:
                            iCoordIndex = 5;
                            break;
                        case 4:
                            iCoordIndex = 0;
                            break;
                    }
                    break;
            }
            return cl_DW.GetRect(iCoordIndex);
        }
        
        /// <summary>
        /// Builds the column rect from the top-left of row 0 and the bottom-right of row 4. This
        /// only holds while row 4 sits below and to the right of row 0 in the coordinate data.
        /// </summary>
        private PhantomRect GetRectForColumn(int iReelID)
        {
            PhantomPoint pTopLeft = new PhantomPoint(GetRectForReel(iReelID, 0).x, GetRectForReel(iReelID, 0).y);
            // Despite the name, this point is the bottom-right corner: x plus w and y plus h of
            // the row 4 rect.
            PhantomPoint pBottomLeft = new PhantomPoint(GetRectForReel(iReelID, 4).x + GetRectForReel(iReelID, 4).w, GetRectForReel(iReelID, 4).y + GetRectForReel(iReelID, 4).h);
            return new PhantomRect(pTopLeft.x, pTopLeft.y, pBottomLeft.x - pTopLeft.x, pBottomLeft.y - pTopLeft.y);
        }
        /// <summary>
        /// Hides the lock graphic, layer 1, on wilds at the eight diamond positions of the
        /// free-spin set. The reels themselves are unlocked separately in InitFSTransOut.
        /// </summary>
        private void DisableLockGraphicOnDiamondLineWildSymbols()
        {
            for(int i = 0; i < 8; ++i)
            {
                int current = 0;
                switch(i)
                {
                    case 0:
                        current = 2;
                        break;
                    case 1:
                        current = 6;
                        break;
                    case 2:
                        current = 8;
                        break;
                    case 3:
                        current = 10;
                        break;
                    case 4:
                        current = 14;
                        break;
                    case 5:
                        current = 16;
                        break;
                    case 6:
                        current = 18;
                        break;
                    case 7:
                        current = 22;
                        break;
                    default:
                        current = 2;
                        break;
                }
                if(GetSymbolIndexForReel(1, current) == 0)
                {
                    HydraSlotReel theReel = GetHydraSlotReelFromReelID(1, current);
                    HydraSymbol theSymbol = theReel.GetReelSymbol(1);
                    theSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(1, true);
                }
            }
        }
        /// <summary>
        /// Locks every wild (index 0) on the eight diamond positions of the free-spin set and turns
        /// on layer 1 of its first animation, the lock graphic.
        /// </summary>
        private void LockAllWildSymbolsAlreadyOnDiamondLineForFS()
        {
            for(int i = 0; i < 8; ++i)
            {
                int current = 0;
                switch(i)
                {
                    case 0:
                        current = 2;
                        break;
                    case 1:
                        current = 6;
                        break;
                    case 2:
                        current = 8;
                        break;
                    case 3:
                        current = 10;
                        break;
                    case 4:
                        current = 14;
                        break;
                    case 5:
                        current = 16;
                        break;
                    case 6:
                        current = 18;
                        break;
                    case 7:
                        current = 22;
                        break;
                    default:
                        current = 2;
                        break;
                }
                if(GetSymbolIndexForReel(1, current) == 0)
                {
                    GetHydraSlotReelFromReelID(1, current).SetReelLocked(true);
                    HydraSlotReel theReel = GetHydraSlotReelFromReelID(1, current);
                    HydraSymbol theSymbol = theReel.GetReelSymbol(1);
                    theSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(1, false);
                }
            }
        }
        /// <summary>
        /// Only columns 1 and 3 hold the inner diamond spots (6 and 8, or 16 and 18). Each wild
        /// there that is not yet locked is locked, shown with its lock graphic, and played a sound,
        /// so a wild is announced only once.
        /// </summary>
        private void LockAnyNewWildSymbolsThatLandOnDiamondLine(int iColumnID)
        {
            int iSpot1, iSpot2, i, j;
            if(iColumnID == 1)
            {
                i = 6;
                j = 8;
            }
            else if(iColumnID == 3)
            {
                i = 16;
                j = 18;
            }
            else
            {
                return;
            }
            for(iSpot1 = 0; iSpot1 < 2; iSpot1++)
            {
                switch(iSpot1)
                {
                    case 0:
                        iSpot2 = i;
                        break;
                    case 1:
                        iSpot2 = j;
                        break; 
                    default:
                        iSpot2 = i;
                        break;
                }

                if(GetSymbolIndexForReel(1, iSpot2) == 0 && !GetHydraSlotReelFromReelID(1, iSpot2).GetIsReelLocked())
                {
                    GetHydraSlotReelFromReelID(1, iSpot2).SetReelLocked(true);
                    HydraSlotReel theReel = GetHydraSlotReelFromReelID(1, iSpot2);
                    HydraSymbol theSymbol = theReel.GetReelSymbol(1);
                    theSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(1, false);
                    assetMap_DW.pSample_FS_HitWild.Play();
                }
            }
        }
        
          
        private void UnlockAllReelsFromSet(int iSetID)
                {
            for( int iColumnID = 0; iColumnID < 5; ++iColumnID )
            {
                for( int iRowID = 0; iRowID < 5; ++iRowID )
                {
                    int iReelID = (mathModel as DiamondWinnersHDMathModel).GetReelIDFromWindowPosition(iRowID,iColumnID);
                    GetHydraSlotReelFromReelID(iSetID, iReelID).SetReelLocked(false);
                }
            }
        }
        
        /// <summary>
        /// Resolves a flat reel ID to the sub-reel at (column, row) inside the stacked reel set.
        /// The set must be a HydraStackedReelsReelSet, or the cast gives null and the next call
        /// throws.
        /// </summary>
        private HydraSlotReel GetHydraSlotReelFromReelID(int iSetID, int iReelID)
            {
                HydraStackedReelsReelSet theReelSet = pListReelSets.At(iSetID) as HydraStackedReelsReelSet;
            return (theReelSet.GetReel(GetColumnIDFromReelID(iReelID)) as HydraStackedSlotReel).GetSubReel(GetRowIDFromReelID(iReelID));
            }
        
        /// <summary>
        /// Reads the symbol index from position 1 of the sub-reel. Each sub-reel shows only one
        /// row, so that slot is taken as the landed symbol throughout this class.
        /// </summary>
        private int GetSymbolIndexForReel(int iSetID, int iReelID)
        {
            HydraSlotReel aReel = GetHydraSlotReelFromReelID(iSetID, iReelID);
            return aReel.GetReelSymbol(1).GetIndex();
        }
        
        /// <summary>
        /// The row is the reel ID modulo 5, so ID 18 gives row 3. Together with
        /// GetColumnIDFromReelID this assumes reel IDs run column by column in blocks of five.
        /// </summary>
        private int GetRowIDFromReelID(int iReelID)
        {
            return iReelID % 5;
        }
        
        /// <summary>
        /// Maps a reel ID to its column by finding the first block of five that contains it: IDs
        /// 0-4 are column 0, 5-9 column 1, and so on. For example, ID 18 is below 20 but not below
        /// 15, so it lands in column 3. Any ID of 25 or more falls through the loop and returns 25,
        /// which does not name a real column.
        /// </summary>
        private int GetColumnIDFromReelID(int iReelID)
        {
            int iColumnID = 0;
            for(; iColumnID < 25; ++iColumnID)
            {
                if(iReelID < ((iColumnID + 1) * 5))
                {
                    break;
                }
            }
            return iColumnID;
        }
    }
}
