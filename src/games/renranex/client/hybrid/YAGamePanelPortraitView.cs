/*
 * Base portrait game panel that exposes serialized scene parts to its presenter: the dice
 * controller, dice object, hold panel, cup and intro. Init only stores the presenter; the parts
 * are wired in the inspector and read through the properties.
 */
namespace games.renranex.client.hybrid
{
    using DG.Tweening;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using games.renranex.client.panels;
    using games.renranex.client.parts;
    using UnityEngine;
    using UnityEngine.UI;
    using Button = UnityEngine.UI.Button;
    public class YAGamePanelPortraitView : RectTransformPanel
    {
        [SerializeField]
        protected DicesController dicesController;
        [SerializeField]
        protected GameObject cubes;
        [SerializeField]
        protected YAHybridHoldPanel yaHoldPanel;
        [SerializeField]
        protected YAHybridCup cupPart;
        [SerializeField]
        private YARollArrowPart rollArrow;
        [SerializeField]
        private YAIntroPortrait intro;
        [SerializeField]
        private UnityEngine.UI.Button leaveGame;
        public DicesController DiceController
        {
            get { return dicesController; }
        }
        public GameObject Cubes
        {
            get { return cubes; }
        }
        public YAHybridHoldPanel HoldPanel
        {
            get { return yaHoldPanel; }
        }
        /// <summary>
        /// Returns the serialized YAHybridCup through the IYACupPart interface.
        /// </summary>
        public IYACupPart cup
        {
            get { return cupPart; }
        }
        public YAIntroPortrait Intro
        {
            get { return intro; }
        }
        private YAGamePanelPortrait presenter;
        /// <summary>
        /// Stores the presenter only; no child component is initialised here.
        /// </summary>
        public void Init(YAGamePanelPortrait yaGamePanelPortrait)
        {
            presenter = yaGamePanelPortrait;
        }
    }
}
