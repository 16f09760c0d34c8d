using UnityEngine;
using UnityEngine.Purchasing;

namespace MK.Purchase
{
    /// <summary>
    /// in-app purchases: asks the store, then gives the BuyPrizeBase reward
    /// </summary>
    public class PurchaseAndroidManager
    {
        #region Constantian
        public enum PurchaseState
        {
            Null = 0,
            Finished,
            Failded,
        }

        // product id -> store product (0 Gold, 1 HeroRandom, 2 Hero, 3 Double, 4 HeroUnlockAll, 5 PropsUnlockAll, 6 YouAreMyDad, 7 one hero)
        private static readonly string[] _products = {
            "com.welvania.crawlingworm.gold",
            "com.welvania.crawlingworm.herorandom",
            "com.welvania.crawlingworm.hero",
            "com.welvania.crawlingworm.double",
            "com.welvania.crawlingworm.heroesunlockall",
            "com.welvania.crawlingworm.propsunlockall",
            "com.welvania.crawlingworm.youaremydad",
            "com.welvania.crawlingworm.avatarhero",
        };
        private const int _goldCount = 100000;     // Purchase_Gold
        private const int _heroRandomCount = 5;    // Purchase_HeroRandom
        private const int _heroCount = 5;          // Purchase_Hero
        private const int _firstLastingID = 3;     // 3..6 are kept for good (restorable); 0..2 are used up, 7 is the avatar scene's hero
        private const int _lastLastingID = 6;
        #endregion

        #region PrivateVariables
        private static PurchaseAndroidManager _instance;
        private PurchaseState _state;
        #endregion

        #region PublicAttribute
        public static PurchaseAndroidManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new PurchaseAndroidManager();
                return _instance;
            }
        }

        public PurchaseState State
        {
            get { return _state; }
            set { _state = value; }
        }
        #endregion

        #region PublicMethod
        /// <summary>
        /// buy a product: paid -> its reward, Finished; else Failded
        /// </summary>
        public void Buy(int id)
        {
            if (!BillingStore.Buy(_products[id]))
            {
                _state = PurchaseState.Failded;
                return;
            }

            Reward(id);
            _state = PurchaseState.Finished;
        }

        /// <summary>
        /// give again what the store says was bought for good: Finished, or Failded when nothing
        /// </summary>
        public void Restore()
        {
            bool restored = false;

            foreach (string product in BillingStore.Restore())
            {
                int id = System.Array.IndexOf(_products, product);
                if (id < _firstLastingID || id > _lastLastingID)
                    continue;

                Reward(id);
                restored = true;
            }

            _state = restored ? PurchaseState.Finished : PurchaseState.Failded;
        }
        #endregion

        #region PrivateMethod
        private void Reward(int id)
        {
            BuyPrizeBase prize = ManageTemplate<BuyPrizeBase>.Instance;

            switch (id)
            {
                case 0: prize.Purchase_Gold(_goldCount); break;
                case 1: prize.Purchase_HeroRandom(_heroRandomCount); break;
                case 2: prize.Purchase_Hero(_heroCount); break;
                case 3: prize.Purchase_Double(); break;
                case 4: prize.Purchase_HeroUnlockAll(); break;
                case 5: prize.purchase_PropsUnlockAll(); break;
                case 6: prize.YouAreMyDad(); break;
                default: break;     // 7: the avatar scene unlocks its hero (AvatarPurchasing.mPurchaseFinished)
            }
        }
        #endregion
    }
}
