/*
 * Holds the fixed sticker catalogue as three public static arrays: display names, a 2D offset per
 * sticker and a starting rotation per sticker. Nothing here computes anything; other code reads
 * the arrays directly. Each array holds 120 entries, so an index that is valid for one is valid
 * for the other two. Adding, removing or reordering a sticker therefore means making the same
 * change at the same position in all three arrays. Otherwise indices fall out of step, and the
 * tail of a shorter array is out of range.
 */
using UnityEngine;

/// <summary>
/// Has no instance fields or methods, so attaching it as a component adds no behaviour. The arrays
/// are static and not readonly, so they are shared across the whole program, and any code that
/// assigns to an element changes it for every reader.
/// </summary>
public class StickersRes : MonoBehaviour {
    /// <summary>
    /// The first 90 names follow the form "number.category-tier-name", with the numbers 1 to 10 and
    /// nine names per number (indices 0–8 for 1, 81–89 for 10). In every one of these groups, one
    /// entry is deluxe, two are supreme and six are traditional, though the order inside a group
    /// varies. Category words contain hyphens themselves (plush-toys, special-edition-toys), and
    /// some names contain dots (Mr.Bear, Mr. Happy Crocodile). So neither the tier nor the name
    /// sits at a fixed hyphen or dot position. The last 30 entries (indices 90–119) have no numeric
    /// prefix. Some of them end in " - RARE" or " - EPIC", and some contain hyphens of their own
    /// (BROKEN-HEART, I-rock).
    /// </summary>
    public static string[] StickersNames = new string[] { "1.plush-toys-deluxe-Masha the dog", "1.plush-toys-supreme-Oscar the Cat", "1.plush-toys-supreme-Pom Pom Puppy" , "1.plush-toys-traditional-Little bunny" , "1.plush-toys-traditional-Miss Elly" , "1.plush-toys-traditional-Mr.Bear" , "1.plush-toys-traditional-Winter Llama" , "1.plush-toys-traditional-Cute Gee Gee" , "1.plush-toys-traditional-Polar pet" , 
         "2.special-edition-toys-supreme-Mr. Happy Crocodile" , "2.special-edition-toys-traditional-Cute boy" , "2.special-edition-toys-traditional-Oriental elephant" , "2.special-edition-toys-traditional-Owl the Wizard" , "2.special-edition-toys-traditional-Turtle Flower" , "2.special-edition-toys-deluxe-Lady Sumea" , "2.special-edition-toys-supreme-Relaxed Tiger" , "2.special-edition-toys-traditional-Queen Piggy" , "2.special-edition-toys-traditional-Xmas reindeer" , 
         "3.rattle-toys-traditional-Flashy toy" , "3.rattle-toys-traditional-Melody the piglet" , "3.rattle-toys-traditional-Panda" , "3.rattle-toys-deluxe-Gee gee the singer" , "3.rattle-toys-supreme-Mama bear toy" , "3.rattle-toys-supreme-Singing fox" , "3.rattle-toys-traditional-Hand cloud" , "3.rattle-toys-traditional-Bear drums" , "3.rattle-toys-traditional-Happy frog" , 
         "4.diaper-cakes-supreme-Halloween diaper cake" , "4.diaper-cakes-traditional-Castle diaper cake" , "4.diaper-cakes-traditional-Fuzzy diaper cake" , "4.diaper-cakes-traditional-Ice cream diaper cake" , "4.diaper-cakes-traditional-Merry diaper cake" , "4.diaper-cakes-traditional-Silly diaper cake" , "4.diaper-cakes-deluxe-Princess diaper cake" , "4.diaper-cakes-supreme-Mermaid diaper cake" , "4.diaper-cakes-traditional-Muffins diaper cake" , 
         "5.cute-dollies-traditional-Rare dolly" , "5.cute-dollies-traditional-Retro doll" , "5.cute-dollies-traditional-Sweet dolly" , "5.cute-dollies-traditional-Urban doll" , "5.cute-dollies-deluxe-Tribe princess" , "5.cute-dollies-supreme-Dutch doll" , "5.cute-dollies-supreme-Geisha doll" , "5.cute-dollies-traditional-Blue lady" , "5.cute-dollies-traditional-Special dolly" , 
         "6.cupcake-towels-deluxe-Bear cupcake" , "6.cupcake-towels-supreme-Cherry cupcake" , "6.cupcake-towels-traditional-Cutesy cupcake" , "6.cupcake-towels-traditional-Fruit cupcake" , "6.cupcake-towels-traditional-Lady cupcake" , "6.cupcake-towels-traditional-Sunday cupcake" , "6.cupcake-towels-supreme-Rainbow cupcake" , "6.cupcake-towels-traditional-Stripey cupcake" , "6.cupcake-towels-traditional-Yummy cupcake" , 
         "7.baby-bottles-deluxe-Princess bottle" , "7.baby-bottles-traditional-Fuchsia bottle" , "7.baby-bottles-traditional-Glitter bottle" , "7.baby-bottles-supreme-Gee gee bottle" , "7.baby-bottles-supreme-Lady bottle" , "7.baby-bottles-traditional-Cool bottle" , "7.baby-bottles-traditional-Fairy bottle" , "7.baby-bottles-traditional-Happy bug bottle" , "7.baby-bottles-traditional-Sweetheart bottle" , 
         "8.pacifiers-supreme-Moustache pacifier" , "8.pacifiers-traditional-Glitter pacifier" , "8.pacifiers-traditional-Kiss pacifier" , "8.pacifiers-traditional-Sporty pacifier" , "8.pacifiers-deluxe-Royal pacifier" , "8.pacifiers-supreme-Diva pacifier" , "8.pacifiers-traditional-Blue kitty pacifier" , "8.pacifiers-traditional-Kitty pacifier" , "8.pacifiers-traditional-Summer pacifier" , 
         "9.baby-shoes-supreme-Feathery shoes" , "9.baby-shoes-deluxe-Rolling scates" , "9.baby-shoes-supreme-Mermaid shoes" , "9.baby-shoes-traditional-Angel shoes" , "9.baby-shoes-traditional-Barn shoes" , "9.baby-shoes-traditional-Bunny shoes" , "9.baby-shoes-traditional-Diva shoes" , "9.baby-shoes-traditional-Puffy shoes" , "9.baby-shoes-traditional-Royal shoes" , 
         "10.baby-hats-supreme-Charming hat" , "10.baby-hats-traditional-Beach hat" , "10.baby-hats-traditional-Cute hat" , "10.baby-hats-traditional-Dandy hat" , "10.baby-hats-traditional-Lady hat" , "10.baby-hats-traditional-Mouse hat" , "10.baby-hats-deluxe-Tiara" , "10.baby-hats-supreme-Mermaid hat" , "10.baby-hats-traditional-Floral hat" ,
         "MASHA #8" , "MASHA #9 - RARE" , "MASHA #12" , "MASHA #14" , "MASHA #16 - EPIC" , "GOOD MORNING" , "GOOD NIGHT" , "HAPPY BIRTHDAY - RARE" , "KISS - EPIC" , "BROKEN-HEART", "LATE" , "LOVE - RARE" , "THANK YOU" ,
         "Birthday" , "I-rock" , "In love" , "Night" , "OMG" , "Party" , "Sick" , "Sorry" , "Sup" , 
         "#14" , "#20 - EPIC" , "#22" , "#23 - RARE" , "#26" , "#27" , "#29 - EPIC" , "#31"};
    
    /// <summary>
    /// The entries sit on lines of uneven length: 11 on the first line, 7 on one line and 6 on the
    /// last. A line count does not map to the sticker groups in the names array, so find a
    /// sticker's entry by counting its index from the start. X values mostly lie near 0.82–0.84,
    /// with a few outliers such as 0.8885 and 0.8545. Several entries are exact duplicates of one
    /// another.
    /// </summary>
    public static Vector2[] offsets = { new Vector2(0.8275f, 0.721f), new Vector2(0.8295f, 0.635f), new Vector2(0.8285f, 0.591f), new Vector2(0.8325f, 0.608f), new Vector2(0.8245f, 0.499f), new Vector2(0.8275f, 0.619f), new Vector2(0.8325f, 0.503f), new Vector2(0.8255f, 0.567f), new Vector2(0.8265f, 0.608f), new Vector2(0.8295f, 0.552f), new Vector2(0.8305f, 0.713f),
    new Vector2(0.8295f, 0.558f), new Vector2(0.8285f, 0.736f), new Vector2(0.8245f, 0.515f), new Vector2(0.8205f, 0.569f), new Vector2(0.8285f, 0.635f), new Vector2(0.8885f, 0.629f), new Vector2(0.8275f, 0.619f), new Vector2(0.8285f, 0.745f),
    new Vector2(0.8245f, 0.613f), new Vector2(0.8275f, 0.647f), new Vector2(0.8245f, 0.609f), new Vector2(0.8285f, 0.737f), new Vector2(0.8275f, 0.528f), new Vector2(0.8285f, 0.638f), new Vector2(0.8285f, 0.56f), new Vector2(0.8285f, 0.815f),
    new Vector2(0.8255f, 0.5734f), new Vector2(0.8275f, 0.617f), new Vector2(0.8235f, 0.6f), new Vector2(0.8275f, 0.603f), new Vector2(0.8295f, 0.766f), new Vector2(0.8285f, 0.593f), new Vector2(0.8285f, 0.582f), new Vector2(0.8305f, 0.573f),
    new Vector2(0.8265f, 0.627f), new Vector2(0.8285f, 0.621f), new Vector2(0.8255f, 0.593f), new Vector2(0.8355f, 0.652f), new Vector2(0.8305f, 0.531f), new Vector2(0.8285f, 0.585f), new Vector2(0.8285f, 0.695f), new Vector2(0.8285f, 0.614f),
    new Vector2(0.8285f, 0.589f), new Vector2(0.8285f, 0.537f), new Vector2(0.8265f, 0.609f), new Vector2(0.8285f, 0.569f), new Vector2(0.8305f, 0.564f), new Vector2(0.8285f, 0.571f), new Vector2(0.8255f, 0.659f), new Vector2(0.8295f, 0.598f),
    new Vector2(0.8325f, 0.572f), new Vector2(0.8305f, 0.585f), new Vector2(0.8325f, 0.519f), new Vector2(0.8255f, 0.598f), new Vector2(0.8305f, 0.58f), new Vector2(0.8265f, 0.512f), new Vector2(0.8235f, 0.53f), new Vector2(0.8305f, 0.679f),
    new Vector2(0.8305f, 0.533f), new Vector2(0.8285f, 0.575f), new Vector2(0.8285f, 0.614f), new Vector2(0.8285f, 0.614f), new Vector2(0.8265f, 0.779f), new Vector2(0.8265f, 0.745f), new Vector2(0.8285f, 0.567f), new Vector2(0.8305f, 0.632f),
    new Vector2(0.8325f, 0.537f), new Vector2(0.8295f, 0.891f), new Vector2(0.8545f, 0.851f), new Vector2(0.8295f, 0.639f), new Vector2(0.8295f, 0.694f), new Vector2(0.8275f, 0.828f), new Vector2(0.8285f, 0.654f), new Vector2(0.8315f, 0.748f),
    new Vector2(0.8215f, 0.687f), new Vector2(0.8335f, 0.706f), new Vector2(0.8265f, 0.704f), new Vector2(0.8335f, 0.734f), new Vector2(0.8335f, 0.673f), new Vector2(0.8265f, 0.64f), new Vector2(0.8315f, 0.711f), new Vector2(0.8335f, 0.737f),
    new Vector2(0.8315f, 0.664f), new Vector2(0.8315f, 0.586f), new Vector2(0.8315f, 0.539f), new Vector2(0.8335f, 0.57f), new Vector2(0.8285f, 0.661f), new Vector2(0.8265f, 0.619f), new Vector2(0.8285f, 0.57f), new Vector2(0.8315f, 0.581f),
    new Vector2(0.8285f, 0.603f), new Vector2(0.8245f, 0.638f), new Vector2(0.8285f, 0.619f), new Vector2(0.8315f, 0.6f), new Vector2(0.8335f, 0.589f), new Vector2(0.8285f, 0.621f), new Vector2(0.8285f, 0.596f),
    new Vector2(0.8315f, 0.643f), new Vector2(0.8315f, 0.57f), new Vector2(0.8315f, 0.558f), new Vector2(0.8315f, 0.621f), new Vector2(0.8365f, 0.781f), new Vector2(0.8265f, 0.666f), new Vector2(0.8275f, 0.562f), new Vector2(0.8295f, 0.533f),
    new Vector2(0.8345f, 0.573f), new Vector2(0.8275f, 0.54f), new Vector2(0.8275f, 0.619f), new Vector2(0.8245f, 0.56f), new Vector2(0.8275f, 0.648f), new Vector2(0.8315f, 0.602f), new Vector2(0.8275f, 0.666f), new Vector2(0.8305f, 0.666f),
    new Vector2(0.8395f, 0.855f), new Vector2(0.8245f, 0.685f), new Vector2(0.8245f, 0.715f), new Vector2(0.8245f, 0.838f), new Vector2(0.8285f, 0.619f), new Vector2(0.8285f, 0.619f)};

    /// <summary>
    /// Integer literals such as 9, 3, -30 and -90 convert to float implicitly, so whole and
    /// fractional values can be mixed in one array. Values run from -122.9 to 270.4, and many
    /// entries are 0. As with the other arrays, entry i belongs to the sticker at index i, so a
    /// value can only be checked against its sticker by counting positions.
    /// </summary>
    public static float[] startingRotation = { 0, -26.71f, 10.05f, 11.82f, 21.69f, 0, 0, -3.4f, -11.4f, 32.27f, -112.41f, -46.47f, 35.21f, -3.5f, 30.4f, 29.7f, 0, 0, 0, 1.2f, 0, 86.41f, 6.66f, 3.39f, -1.95f, -1.24f, 41.2f, 2.45f, 3, -4.69f,
                  0, 0, 9, 50.1f, 29.1f, 0, 0, 6.5f, 0, -35.84f, 0.6f, -30, -14.8f, 0, 37.1f, 0, 0, 0, -11.8f, 0, 0, -0.5f, 0, 0, -9.58f, -7.3f, 0, 157.5f, 15.07f, 10, 7.23f, 33.08f, 0, -44.6f, 45.2f, -70.4f, 0, 8.38f, 0, -90, 0, 0,
                  0, 0, -16.4f, 0, 0, -8.15f, 0, -32.5f, -60.2f, 270.4f, -33.24f, 3.8f, 0, 0, -45.6f, -45.8f, 0, 0, 0, 0, 0, -31.42f, -8.03f, 111.4f, -122.9f, -17.6f, -89.47f, -0.5f, -7.91f, -33.6f, -54.1f, -30.37f, -31.06f, -36.9f, -51,
                  -29.06f, 60.4f, 59.2f, -29.7f, -32, -13.17f, -29.27f, -90, 6.95f, -10.9f, 0, 0, 0 };
}
