/*
 * Holds catalogue data for avatars and props and fills it in mAwake: 32 avatar names, 32 prop
 * names with their prices, seven free-coin amounts, and two description tables for the shop and
 * end screens. The prop tables are index-aligned, so index k names, prices and describes the same
 * prop. The title table embeds prices through IntToStr, so prices must be set before the titles
 * are built.
 */
using UnityEngine;

public class BaseDatas : ManageTemplate<BaseDatas>
{
    /// <summary>
    /// Both limits size the arrays below. Each initializer gives an explicit size, so its element
    /// count must equal the constant or the code will not compile. Adding an avatar or prop
    /// therefore means raising the constant and extending every matching array.
    /// </summary>
    public const int mMaximumAvatar = 32;
    public const int mMaximumProp   = 32;
    public string[] mAvatarNameArray;
    public string[] mPropNameArray;
    public int[] mPropPriceArray;
    public int[] mFreeCoinArray;
    public string[] mPropLogArrayT;//道具描述title
    public string[] mPropLogArrayB;//道具描述内容

    public void mAwake()
    {
        // Position is the only thing tying a name to an avatar index.
        mAvatarNameArray = new string[mMaximumAvatar] { 
            "Matthew", "Aiden", "Jack", "Dylan", "Jacob", "Joshua", "Jaden", "Connor", 
            "Caden", "Kaitlyn", "Tyler", "Andrew", "Sophia", "Logan", "Caleb", "Emily", 
            "Emma", "Ethan", "Noah", "Ryan", "Hannah", "Michael", "Isabella", "Olivia", 
            "Madison", "Abigail", "Nicholas", "Ava", "Sarah", "Hailey", "Alexande", "Zachary"
        };
        // Same order as the price and description tables.
        mPropNameArray = new string[mMaximumProp] { 
            "Gold", "SafeLock", "Piggybank", "Cheese", "Frog", "Balloon", "FrogJar", "Bomb", 
            "Chuzzle", "Mushroom", "FluffyBall", "ColorSponge", "SilverCup", "Lollipop", "GoldenCup", "Mousse", 
            "Bulb", "BatHat", "Battery", "Thunder", "Bandit", "Aerocraft", "Octopus", "BlueArrow", 
            "Egg", "Violet","Mummy","Hamburger", "Alien", "Catalyzer", "UFO", "LaserGun" 
        };
        // The titles below read entries 4–31 for their Unlock lines, so this array must be filled
        // first. Indexes 0–3 cost nothing and their titles carry no Unlock line; from there,
        // prices rise at every step up to 800,000 at index 31.
        mPropPriceArray = new int[mMaximumProp] { 
            0, 0, 0, 0, 100, 110, 125, 165, 235, 365, 580, 930, 1450, 2250, 3350, 5000,
            6800, 9900, 13500, 18500, 25000, 32000, 42000, 55000, 70000, 88000, 110000, 136000, 168000, 215000, 300000, 800000 
        };
        // Seven amounts, fixed by the explicit size; nothing here ties them to the prop indexes.
        mFreeCoinArray = new int[7] { 1000,2000,5000,10000,20000,25000,30000 };
        //购物界面和结束界面的道具说明词条来源
        mPropLogArrayT = new string[mMaximumProp]{
            "[Gold:+5]\n"+"[Scores:+1]",
            "[Injury Free:Lasts for 20s]",
            "[Gold:+100]\n"+"[Scores:+5]",
            "[HP:+30%]",
            "[Gold:+100]\n"+"[Scores:+1]\n"+"[Unlock :"+IntToStr(mPropPriceArray[4])+"]",
            "[Range:+200%]\n"+"[Unlock :"+IntToStr(mPropPriceArray[5])+"]",
            "[Gold:+100]\n"+"[Scores:+10]\n"+"[Unlock :"+IntToStr(mPropPriceArray[6])+"]",
            "[Body:-10]\n"+"[Unlock :"+IntToStr(mPropPriceArray[7])+"]",
            "[Gold:+200]\n"+"[Scores:+10]\n"+"[Unlock :"+IntToStr(mPropPriceArray[8])+"]",
            "[Range:+200%]\n"+"[Injury Free:Lasts for 20s]\n"+"[Unlock :"+IntToStr(mPropPriceArray[9])+"]",
            "[Gold:+400]\n"+"[Scores:+16]\n"+"[Unlock :"+IntToStr(mPropPriceArray[10])+"]",
            "[Protective wall:Lasts for 30s]\n"+"[Unlock :"+IntToStr(mPropPriceArray[11])+"]",
            "[Gold:+400]\n"+"[Scores:+1]\n"+"[Unlock :"+IntToStr(mPropPriceArray[12])+"]",
            "[Automatic:Lasts for 40s]\n"+"[Gold:3X]\n"+"[Unlock :"+IntToStr(mPropPriceArray[13])+"]",
            "[Gold:+800]\n"+"[Scores:+1]\n"+"[Unlock :"+IntToStr(mPropPriceArray[14])+"]",
            "[HP:+60%]\n"+"[Unlock :"+IntToStr(mPropPriceArray[15])+"]",
            "[Gold:+800]\n"+"[Scores:+5]\n"+"[Unlock :"+IntToStr(mPropPriceArray[16])+"]",
            "[Range:+350%]\n"+"[Injury Free:Lasts for 20s]\n"+"[Gold:3X]\n"+"[Unlock :"+IntToStr(mPropPriceArray[17])+"]",
            "[Gold:+1,600]\n"+"[Scores:+8]\n"+"[Unlock :"+IntToStr(mPropPriceArray[18])+"]",
            "[Body:-30]\n"+"[Unlock :"+IntToStr(mPropPriceArray[19])+"]",
            "[Gold:+500~1,500]\n"+"[Scores:+1]\n"+"[Unlock :"+IntToStr(mPropPriceArray[20])+"]",
            "[Range:+400%]\n"+"[Injury Free:Lasts for 20s]\n"+"[Gold:5X]\n"+"[Unlock :"+IntToStr(mPropPriceArray[21])+"]",
            "[Gold:+1,500~3,000]\n"+"[Scores:+1]\n"+"[Unlock :"+IntToStr(mPropPriceArray[22])+"]",
            "[Protective wall:Lasts for 30s]\n"+"[Unlock :"+IntToStr(mPropPriceArray[23])+"]",
            "[Gold:+2,400]\n"+"[Scores:+8]\n"+"[Unlock :"+IntToStr(mPropPriceArray[24])+"]",
            "[Automatic:Lasts for 40s]\n"+"[Gold:5X]\n"+"[Unlock :"+IntToStr(mPropPriceArray[25])+"]",
            "[Gold:+6,000]\n"+"[Scores:+40]\n"+"[Unlock :"+IntToStr(mPropPriceArray[26])+"]",
            "[HP:+100%]\n"+"[Unlock :"+IntToStr(mPropPriceArray[27])+"]",
            "[Gold:+4,800]\n"+"[Scores:+16]\n"+"[Unlock :"+IntToStr(mPropPriceArray[28])+"]",
            "[Range:+400%]\n"+"[Injury Free:Lasts for 20s]\n"+"[Unlock :"+IntToStr(mPropPriceArray[29])+"]",
            "[Gold:+24,000]\n"+"[Scores:+80]\n"+"[Unlock :"+IntToStr(mPropPriceArray[30])+"]",
            "[Body:-all]\n"+"[Speed:+1]\n"+"[Unlock :"+IntToStr(mPropPriceArray[31])+"]"
        };

        // Flavour text for each prop, index-aligned with mPropNameArray; all entries are plain
        // literals.
        mPropLogArrayB = new string[mMaximumProp]{
            "Let's start from collecting the first gold coin!",
            "Pay attention to the countdown. You only have 20 seconds for free activity.",
            "Seems like paying by card is more convenient...",
            "Feed yourself before collecting coins!",
            "A tricky character, but looks not so smart…",
            "Keeping out of the affair is good. A bit out of breath though...",
            "Bet you haven’t seen a race among a group of tortoise, right?",
            "Turning short with a\"Bang\"!",
            "Looks he’s not so tricky as that one but why his coins are dropping?",
            "Deja vu but a totally different feeing!",
            "What matters now is that the more you get the coins increase. What they are is no longer important.",
            "Crashed into him? You are sleepy he knows and he would let you have a sweet dream…",
            "Well, sort of an encouragement..",
            "All the coins become lollypop…",
            "Nice reward! Keep going!",
            "A yummy cake deserves being eaten up in three bites.",
            "Notice the numbers on them. Be careful don’t get messed up!",
            "The legendary SOUND ATTACK! Extra bonus!",
            "Sticking to the rules is always giving you extra coins, isn’t it?",
            "It’s wise to light the burdens on a coin collecting way.",
            "Every drop of sweat counts but some times you need some luck.",
            "Always short of coins…let’s make them them increase for several times!",
            "Lucky is great! Don’t forget \"No pains, no gains\"!",
            "Always srtaight forward…Try to make a turn?",
            "Doesn’t it look like an egg? Doesn’t it? Alright at least we’ve gained a lot.",
            "There's nothing better than watching coins coming by doing nothing!",
            "There wouldn’t be any mommy since this isn’t a horror game.",
            "Hungry after playing for such a long time? Have a big meal!",
            "Don’t look down on this little green guy. It’s not easy to get coins from them!",
            "A big face is enough! Nothing else matters!",
            "Buddy, rely on God…",
            "Congratulations on your persistence! But…actually…we just get started..."
        };
    }

    /// <summary>
    /// Formats an integer's decimal string with a comma every three digits counted from the right.
    /// Strings of three characters or fewer come back unchanged.
    /// </summary>
    public string IntToStr(int num)
    {
        string cur = num.ToString();
        int len = cur.Length;
        int index = 0;
        if (len > 3)
        {
            // Runs len / 3 times and inserts from right to left, so earlier insertions never shift
            // positions still to come. An index of 0 would put a comma before the first digit, so
            // it is skipped.
            for (int i = 1; i < len / 3 + 1; i++)
            {
                // Example: 800000 has len 6; i = 1 gives index 3 and "800,000", and i = 2 gives
                // index 0, which is skipped. 1450 has len 4, so one pass at index 1 gives "1,450".
                index = len - i * 3;
                if (index > 0)
                    cur = cur.Insert(index, ",");
            }
        }
        return cur;
    }
}
