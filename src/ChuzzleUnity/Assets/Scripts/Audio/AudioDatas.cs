/*
 * Holds the game's sound clips in menu, player and prop groups, and fills them in mAwake by
 * loading from the Resources folder. Single clips sit in plain fields, while variants or phases of
 * one effect sit in arrays whose meaning depends on element order. Until mAwake runs, each field
 * is null unless it was assigned elsewhere, so callers must run mAwake before reading any clip.
 */
using UnityEngine;

namespace CALNELIA.Audio
{
    public class AudioDatas : ManageTemplate<AudioDatas>
    {
        #region 本地资源数组

        #region menu
        /// <summary>
        /// Index 0 is the generic track and indexes 1–4 are pass tracks 1–4, so pass number n maps
        /// straight to BackgroundMusic[n].
        /// </summary>
        public AudioClip[] BackgroundMusic;
        public AudioClip PanelOpen;
        public AudioClip[] ButtonStart;
        public AudioClip ButtonDown;
        /// <summary>
        /// Two entries in load order: [0] countdown_cd, [1] countdown_go.
        /// </summary>
        public AudioClip[] CountDown;

        /// <summary>
        /// [0] tick, [1] lock, [2] unlock, following the order of the loads in mAwake.
        /// </summary>
        public AudioClip[] Lock;
        public AudioClip WindowEdge;
        public AudioClip Paper;
        /// <summary>
        /// [0] start, [1] idle, [2] end phases of the gift package sound.
        /// </summary>
        public AudioClip[] GiftPackage;
        public AudioClip GiftGold;
        public AudioClip GiftAvatar;
        public AudioClip UpdateProp;
        /// <summary>
        /// [0] gold result, [1] number result.
        /// </summary>
        public AudioClip[] Results;
        #endregion

        #region character
        public AudioClip HeroDeath;
        public AudioClip Turn;
        #endregion

        #region props
        public AudioClip PropDrop;
        public AudioClip PropDrop2;
        public AudioClip PropDrop3;
        public AudioClip PropDie;

        public AudioClip Collide;
        public AudioClip Tile;
        public AudioClip Bomb;
        public AudioClip Bomb_lead;
        public AudioClip PiggyBank_collide;
        public AudioClip Croak;
        public AudioClip Bottle;
        public AudioClip ShootArrow;

        /// <summary>
        /// BubbleMulti is a single clip, separate from the eight-entry Bubbles array below.
        /// </summary>
        public AudioClip Sponge;
        public AudioClip Bubble;
        public AudioClip BubbleMulti;
        
        public AudioClip LaserGun;
        public AudioClip Propeller;
        public AudioClip DripBomb;
        public AudioClip PowerWave;
        public AudioClip Lightning;
        public AudioClip Electricity;
        public AudioClip BigHead;
        public AudioClip Wrapper;
        public AudioClip Dissipate;
        public AudioClip LaserLoop;
        public AudioClip LaserStart;
        public AudioClip Spring;
        public AudioClip Shaking;
        public AudioClip Push;
        public AudioClip BulbBomb;
        public AudioClip Error;

        /// <summary>
        /// Prop array layouts by index: Coin has [0] normal and [1] big; Eat has three numbered
        /// variants; Balloon has [0] start, [1] hit, [2] end and [3] bomb; Cup has [0] drop and [1]
        /// collide.
        /// </summary>
        public AudioClip []Coin;
        public AudioClip []Eat;
        public AudioClip []Balloon;
        public AudioClip []Cup;
        /// <summary>
        /// Bandit has [0] rotate, [1] handle and [2] hit; Alien has [0] idle and [1] hit; UFO has
        /// [0] move, [1] airborne and [2] die; Chuzzle has [0] hit, [1] drop and [2] move loop.
        /// </summary>
        public AudioClip []Bandit;
        public AudioClip []Alien;
        public AudioClip[] UFO;
        public AudioClip[] Chuzzle;
        /// <summary>
        /// Bubbles holds eight numbered variants. Bulbs holds eight clips ordered C, D, E, F, G, A,
        /// B, hiC, not alphabetically, so index 5 is A.
        /// </summary>
        public AudioClip[] Bubbles;
        public AudioClip[] Bulbs;
        #endregion
        #endregion

        /// <summary>
        /// Loads every clip synchronously in one call, so the whole cost lands on the frame that
        /// calls it. Calling it again reloads everything and replaces every field, overwriting any
        /// values set before.
        /// </summary>
        public void mAwake()
        {
            // Paths are relative to a Resources folder and leave out the file extension.
            // Resources.Load returns null for a missing path instead of throwing, so a mistyped
            // path leaves a null entry with no error here.
            BackgroundMusic = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/BackgroundMusic/sound_bg_generic") ,
                Resources.Load<AudioClip>("Audio/BackgroundMusic/sound_bg_game_pass1") ,
                Resources.Load<AudioClip>("Audio/BackgroundMusic/sound_bg_game_pass2") ,
                Resources.Load<AudioClip>("Audio/BackgroundMusic/sound_bg_game_pass3") ,
                Resources.Load<AudioClip>("Audio/BackgroundMusic/sound_bg_game_pass4") 
            };
            PanelOpen = Resources.Load<AudioClip>("Audio/Menu/panelOpen");
            ButtonDown = Resources.Load<AudioClip>("Audio/Menu/buttonDown");
            WindowEdge = Resources.Load<AudioClip>("Audio/Menu/windowEdge");
            Paper = Resources.Load<AudioClip>("Audio/Menu/paper");
            GiftGold = Resources.Load<AudioClip>("Audio/Menu/giftGold");
            GiftAvatar = Resources.Load<AudioClip>("Audio/Menu/giftAvatar");
            // Paths must match asset names character for character, including spellings such as
            // updatePorp here and paggyBank, propller and cup_collde below. Renaming only the
            // asset or only the path makes the load return null.
            UpdateProp = Resources.Load<AudioClip>("Audio/Menu/updatePorp");
            ButtonStart = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Menu/buttonStart1") ,
                Resources.Load<AudioClip>("Audio/Menu/buttonStart2") ,
                Resources.Load<AudioClip>("Audio/Menu/buttonStart3") ,
                Resources.Load<AudioClip>("Audio/Menu/buttonStart4") 
            };
            CountDown = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Menu/countdown_cd") ,
                Resources.Load<AudioClip>("Audio/Menu/countdown_go")
            };
            Lock = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Menu/lock_tick"),
                Resources.Load<AudioClip>("Audio/Menu/lock_Lock"),
                Resources.Load<AudioClip>("Audio/Menu/lock_Unlock")
            };
            GiftPackage = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Menu/giftPackage_start") ,
                Resources.Load<AudioClip>("Audio/Menu/giftPackage_idle") ,
                Resources.Load<AudioClip>("Audio/Menu/giftPackage_end")
            };
            Results = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Menu/result_gold"),
                Resources.Load<AudioClip>("Audio/Menu/result_number") 
            };
            HeroDeath = Resources.Load<AudioClip>("Audio/Player/death");
            Turn = Resources.Load<AudioClip>("Audio/Player/turn");
            // The three drop sounds are separate fields, not an array, so any choice among them is
            // left to the caller.
            PropDrop = Resources.Load<AudioClip>("Audio/Props/propDrop");
            PropDrop2 = Resources.Load<AudioClip>("Audio/Props/propDrop2");
            PropDrop3 = Resources.Load<AudioClip>("Audio/Props/propDrop3");
            PropDie = Resources.Load<AudioClip>("Audio/Props/propDie");
            Collide = Resources.Load<AudioClip>("Audio/Props/collide");
            Tile = Resources.Load<AudioClip>("Audio/Props/tile");
            Bomb = Resources.Load<AudioClip>("Audio/Props/bomb");
            Bomb_lead = Resources.Load<AudioClip>("Audio/Props/bomb_lead");
            PiggyBank_collide = Resources.Load<AudioClip>("Audio/Props/paggyBank");
            Croak = Resources.Load<AudioClip>("Audio/Props/croak");
            Bottle = Resources.Load<AudioClip>("Audio/Props/bottle_drop");
            ShootArrow = Resources.Load<AudioClip>("Audio/Props/shootArrow");
            Sponge = Resources.Load<AudioClip>("Audio/Props/sponge");
            Bubble = Resources.Load<AudioClip>("Audio/Props/bubble");
            BubbleMulti = Resources.Load<AudioClip>("Audio/Props/bubble_multiple");
            LaserGun = Resources.Load<AudioClip>("Audio/Props/laserGun");
            Propeller = Resources.Load<AudioClip>("Audio/Props/propller");
            DripBomb = Resources.Load<AudioClip>("Audio/Props/drip_bomb");
            PowerWave = Resources.Load<AudioClip>("Audio/Props/powerWave");
            Lightning = Resources.Load<AudioClip>("Audio/Props/lightning");
            Electricity = Resources.Load<AudioClip>("Audio/Props/electricity");
            BigHead = Resources.Load<AudioClip>("Audio/Props/bigHead");
            Wrapper = Resources.Load<AudioClip>("Audio/Props/wrapper");
            Dissipate = Resources.Load<AudioClip>("Audio/Props/dissipate");
            LaserLoop = Resources.Load<AudioClip>("Audio/Props/laserGun_loop");
            LaserStart = Resources.Load<AudioClip>("Audio/Props/laserGun_start");
            Spring = Resources.Load<AudioClip>("Audio/Props/spring_up");
            Shaking = Resources.Load<AudioClip>("Audio/Props/box_shaking");
            Push = Resources.Load<AudioClip>("Audio/Props/push");
            BulbBomb = Resources.Load<AudioClip>("Audio/Props/bulb_bomb");
            Error = Resources.Load<AudioClip>("Audio/Props/error");
            // Each array literal takes its length from its element count. Appending a path grows
            // the array and leaves existing indexes alone, while inserting one in the middle
            // shifts every later index the layouts above describe.
            Coin = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Props/coin"), 
                Resources.Load<AudioClip>("Audio/Props/coin_big")
            };
            Eat = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Props/eat01"),
                Resources.Load<AudioClip>("Audio/Props/eat02"),
                Resources.Load<AudioClip>("Audio/Props/eat03")
            };
            Balloon = new AudioClip[]
            {
                Resources.Load<AudioClip>("Audio/Props/balloon_start"),
                Resources.Load<AudioClip>("Audio/Props/balloon_hit"),
                Resources.Load<AudioClip>("Audio/Props/balloon_end"),
                Resources.Load<AudioClip>("Audio/Props/balloon_bomb")
            };
            Cup = new AudioClip[]{
                Resources.Load<AudioClip>("Audio/Props/cup_drop"),
                Resources.Load<AudioClip>("Audio/Props/cup_collde")
            };
            Bandit = new AudioClip[]{
                Resources.Load<AudioClip>("Audio/Props/bandit_rotate"),
                Resources.Load<AudioClip>("Audio/Props/bandit_handle"),
                Resources.Load<AudioClip>("Audio/Props/bandit_hit")
            };
            Alien = new AudioClip[]{
                Resources.Load<AudioClip>("Audio/Props/alien_idle"),
                Resources.Load<AudioClip>("Audio/Props/alien_hit")
            };
            UFO = new AudioClip[]{
                Resources.Load<AudioClip>("Audio/Props/UFO_move"),
                Resources.Load<AudioClip>("Audio/Props/UFO_airborne"),
                Resources.Load<AudioClip>("Audio/Props/UFO_die")
            };
            Chuzzle = new AudioClip[]{
                 Resources.Load<AudioClip>("Audio/Props/chuzzle_hit"),
                 Resources.Load<AudioClip>("Audio/Props/chuzzle_drop"),
                Resources.Load<AudioClip>("Audio/Props/chuzzle_move_loop")
            };
            Bubbles = new AudioClip[]{
                Resources.Load<AudioClip>("Audio/Props/bubble01"),
                Resources.Load<AudioClip>("Audio/Props/bubble02"),
                Resources.Load<AudioClip>("Audio/Props/bubble03"),
                Resources.Load<AudioClip>("Audio/Props/bubble04"),
                Resources.Load<AudioClip>("Audio/Props/bubble05"),
                Resources.Load<AudioClip>("Audio/Props/bubble06"),
                Resources.Load<AudioClip>("Audio/Props/bubble07"),
                Resources.Load<AudioClip>("Audio/Props/bubble08")
            };
            // The trailing comma after the last path adds no element; the array still has eight.
            Bulbs = new AudioClip[]{
                Resources.Load<AudioClip>("Audio/Props/bulb_C"),
                Resources.Load<AudioClip>("Audio/Props/bulb_D"),
                Resources.Load<AudioClip>("Audio/Props/bulb_E"),
                Resources.Load<AudioClip>("Audio/Props/bulb_F"),
                Resources.Load<AudioClip>("Audio/Props/bulb_G"),
                Resources.Load<AudioClip>("Audio/Props/bulb_A"),
                Resources.Load<AudioClip>("Audio/Props/bulb_B"),
                Resources.Load<AudioClip>("Audio/Props/bulb_hiC"),
            };
        }
    }
}
