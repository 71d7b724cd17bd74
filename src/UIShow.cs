/*
 * Draws one textured quad as an image, button, checkbox or frame animation by rewriting four UV
 * coordinates so that they pick a rectangle out of 2048-pixel texture atlases. A static
 * constructor fills shared lookup tables from underscore-separated strings: imgUv holds still
 * images with normal, over and dead rows, and imgMoveUv plus the per-animation timing arrays
 * describe sprite strips. The hit tests and state setters change buttonStat and then call
 * ChangeShow, which maps that state to a table row and calls setUVPosition. setUVPosition swaps
 * the material when needed and writes the UVs into one of two alternating meshes. Update steps
 * animations and blinking on their own timers, and Awake must run before any UV write because it
 * fetches the MeshFilter and builds both meshes.
 */
using UnityEngine;

public class UIShow : MonoBehaviour
{
    /// <summary>
    /// funType picks both the hit-test behaviour and the UV table: FUN_TYPE_ANIMATION reads
    /// imgMoveUv, and every other value reads imgUv.
    /// </summary>
    public const int FUN_TYPE_IMG = 0;
    public const int FUN_TYPE_BUTTON = 1;
    public const int FUN_TYPE_CHECKBOX = 2;
    public const int FUN_TYPE_ANIMATION = 3;
    /// <summary>
    /// buttonStat values. For a checkbox, OVER means checked and FREE means unchecked. ChangeShow
    /// draws row 1 of imgUv for OVER and row 2 for DEAD.
    /// </summary>
    public const int BUTTON_STAT_FREE = 0;
    public const int BUTTON_STAT_OVER = 1;
    public const int BUTTON_STAT_PUSH = 2;
    public const int BUTTON_STAT_DEAD = 3;
    /// <summary>
    /// Indexed by the fifth number of a table entry, so it must be longer than the largest material
    /// index this object's images use; image 0, for example, asks for material 8.
    /// </summary>
    public Material[] myMaters;
    /// <summary>
    /// Size of the first dimension of every per-animation table, so an animation type must be below
    /// 11.
    /// </summary>
    private const int HERO_LENGHT = 11;
    /// <summary>
    /// When true, setUVPosition puts the atlas left edge in UV slots 6 and 10; false swaps the two
    /// sides, which mirrors the picture.
    /// </summary>
    public bool isFaceLeft = true;
    [HideInInspector]
    public static float[,,] imgUv = new float[400, 3, 5];
    [HideInInspector]
    public static float[,,] imgMoveUv = new float[HERO_LENGHT, 8, 5];
    /// <summary>
    /// Seconds between frames, per animation type.
    /// </summary>
    private static float[] animationCd = new float[11];
    /// <summary>
    /// Frame count. Update only steps an animation when this is above 1, and it wraps the frame
    /// index at this value.
    /// </summary>
    private static int[] animationLength = new int[11];
    /// <summary>
    /// Action when an animation ends: a positive value switches to that animation type, a negative
    /// value deactivates the object, and 0 (the default) restarts the same animation.
    /// </summary>
    private static int[] changeToOtherAni = new int[11];
    /// <summary>
    /// Optional fixed world size applied when switching animations; only entry 0 is set here.
    /// </summary>
    private static float[,] changeToOtherAniScale = new float[11, 2];
    /// <summary>
    /// Two copies of the original mesh. They are written alternately, so each UV update hands the
    /// MeshFilter a different Mesh object from the one it currently holds.
    /// </summary>
    Mesh mesh1;
    Mesh mesh2;
    MeshFilter nowMf;
    /// <summary>
    /// Flipped on every setUVPosition call to choose between mesh1 and mesh2.
    /// </summary>
    bool isWitch = false;
    /// <summary>
    /// Reused scratch UV corners. Corners 0 and 1 take the left u and corners 2 and 3 the right u;
    /// corners 0 and 2 sit on the bottom edge and corners 1 and 3 on the top edge.
    /// </summary>
    Vector2 vertices0 = new Vector2(0, 0);
    Vector2 vertices1 = new Vector2(0, 0);
    Vector2 vertices2 = new Vector2(0, 0);
    Vector2 vertices3 = new Vector2(0, 0);
    /// <summary>
    /// When set, Update alternates between frame 0 and the over frame every quarter second.
    /// </summary>
    public bool isBling = false;
    float blingTime;
    /// <summary>
    /// Current animation frame. ChangeShow also redraws this frame for the FREE and PUSH states.
    /// </summary>
    int nowAnimationIndex;
    float lastChangeImgTime;
    /// <summary>
    /// Row in imgUv, or in the animation tables when funType is FUN_TYPE_ANIMATION. Setting it
    /// through setType resets the frame and crop state along with it.
    /// </summary>
    public int type = 0;
    public int funType;
    /// <summary>
    /// Material index applied last. It starts at 0, so an entry that uses material 0 leaves the
    /// renderer's existing materials in place until some other index has been applied.
    /// </summary>
    int nowTextureIndex = 0;
    int buttonStat = 0;
    public int otherData = 0;
  
    float oldScaleX = 1;
    float oldScaleY = 1;
    float oldPositionZ = 1;
    float oldPositionX = 1;
    bool isDead = false;
    /// <summary>
    /// Fraction of the image width that setUVPosition keeps, 1 meaning the whole width.
    /// setSpectionUV sets it and setType puts it back to 1.
    /// </summary>
    float xScaleFloat = 1;
    bool isBig = false;
    /// <summary>
    /// Scale captured the first time the OVER state enlarges the object; 0 means nothing has been
    /// captured yet.
    /// </summary>
    float bigOldScaleX;
    float bigOldScaleY;
    bool isBack = false;
    [HideInInspector]
    public float oldZ_teach;
    /// <summary>
    /// Runs once, before the class is first used, and fills the shared tables that every instance
    /// reads. A later call for the same slot overwrites an earlier one, and slots not listed stay
    /// zero.
    /// </summary>
    static UIShow()
    {


        // Each string is left_top_right_bottom_material in pixels of a 2048 by 2048 atlas, and the
        // second argument is the state row (0 normal, 1 over, 2 dead).
        intTheArray(0, 0, "0_0_2048_2048_8");
        intTheArray(1, 0, "250_1600_252_1602_0");
        intTheArray(2, 0, "1437_1556_1504_1625_0");
        intTheArray(2, 1, "1368_1558_1435_1627_0");

        intTheArray(3, 0, "1299_1558_1366_1627_0");
        intTheArray(4, 0, "1114_709_1783_932_0");
        intTheArray(4, 1, "1114_484_1783_707_0");

        intTheArray(6, 0, "1171_2_1526_124_0");
        intTheArray(7, 0, "1114_259_1783_482_0");
        intTheArray(7, 1, "846_1774_1515_1997_0");

        intTheArray(9, 0, "1969_1238_2046_1278_0");
        intTheArray(10, 0, "1597_1308_1761_1348_0");
        intTheArray(11, 0, "1597_1148_1761_1188_0");

        intTheArray(12, 0, "724_199_877_257_0");
        intTheArray(13, 0, "724_2_1124_55_0");
        intTheArray(14, 0, "1531_46_1980_88_0");

        intTheArray(15, 0, "1786_1683_1958_1731_0");
        intTheArray(16, 0, "1969_1322_2037_1362_0");
        intTheArray(17, 0, "1601_1514_1691_1605_0");

        intTheArray(18, 0, "1642_90_1980_194_0");
        intTheArray(19, 0, "1960_1721_2042_1843_0");
        intTheArray(20, 0, "1960_1597_2042_1719_0");

        intTheArray(24, 1, "976_734_1103_865_0");
        intTheArray(22, 0, "724_676_851_807_0");
        intTheArray(22, 1, "853_601_980_732_0");

        intTheArray(24, 0, "724_543_851_674_0");
        intTheArray(25, 0, "1786_710_2030_833_0");
        intTheArray(26, 0, "1969_1196_2046_1236_0");

        intTheArray(27, 0, "1969_1070_2046_1110_0");
        intTheArray(28, 0, "1969_1154_2046_1194_0");
        intTheArray(29, 0, "1969_1112_2046_1152_0");

        intTheArray(30, 0, "1982_128_2045_168_0");
        intTheArray(31, 0, "1982_86_2045_126_0");
        intTheArray(32, 0, "1969_986_2046_1026_0");

        intTheArray(33, 0, "1969_944_2046_984_0");
        intTheArray(34, 0, "1969_1028_2046_1068_0");
        intTheArray(35, 0, "1693_1350_1773_1390_0");

        intTheArray(36, 0, "1982_44_2045_84_0");
        intTheArray(37, 0, "1982_2_2045_42_0");
        intTheArray(38, 0, "1969_902_2046_942_0");

        intTheArray(39, 0, "1786_835_2010_900_0");
        intTheArray(40, 0, "1786_1496_1958_1631_0");
        intTheArray(41, 0, "2_2016_635_2026_0");

        intTheArray(42, 0, "982_625_1084_729_0");
        intTheArray(43, 0, "1363_1197_1457_1289_0");
        intTheArray(44, 0, "998_519_1100_623_0");

        intTheArray(44, 1, "998_413_1100_517_0");
        intTheArray(46, 0, "2_870_516_1439_0");
        intTheArray(47, 0, "678_1774_756_1849_0");

        intTheArray(48, 0, "598_1774_676_1849_0");
        intTheArray(49, 0, "861_459_996_599_0");
        intTheArray(49, 1, "724_401_859_541_0");

        intTheArray(51, 0, "1786_453_2039_708_0");
        intTheArray(51, 1, "1786_196_2039_451_0");
        intTheArray(53, 0, "1531_1773_1784_2028_0");
      
        intTheArray(53, 1, "1044_1428_1297_1683_0");

        intTheArray(55, 0, "861_317_996_457_0");
        intTheArray(56, 0, "724_259_859_399_0");
        intTheArray(57, 0, "1907_1918_2026_2043_0");

        intTheArray(58, 0, "1786_1918_1905_2043_0");
        intTheArray(59, 0, "1292_1298_1411_1423_0");
        intTheArray(59, 1, "1171_1298_1290_1423_0");


        intTheArray(61, 0, "1267_1197_1361_1289_0");
        intTheArray(61, 1, "1171_1197_1265_1289_0");
        intTheArray(63, 0, "1427_1514_1507_1554_0");

        intTheArray(64, 0, "1957_1845_2037_1885_0");
        intTheArray(65, 0, "758_1774_838_1814_0");            
        intTheArray(66, 0, "1519_1421_1609_1512_0");

        intTheArray(67, 0, "1969_1280_2037_1320_0");
        intTheArray(68, 0, "1597_1106_1761_1146_0");
        intTheArray(69, 0, "853_734_972_791_0");

        intTheArray(70, 0, "1171_1022_1750_1062_0");
        intTheArray(71, 0, "1531_2_1980_44_0");
        intTheArray(72, 0, "1597_1064_1763_1104_0");
        intTheArray(73, 0, "1005_199_1169_239_0");

        intTheArray(74, 0, "1969_1435_2036_1504_0");
        intTheArray(74, 1, "1969_1364_2036_1433_0");
 
        intTheArray(76, 0, "598_1428_1042_1772_0");
        intTheArray(77, 0, "1060_1999_1248_2044_0");
        intTheArray(78, 0, "1413_1384_1582_1419_0");
     
        intTheArray(79, 0, "1299_126_1638_230_0");
        intTheArray(80, 0, "1370_1157_1539_1192_0");
        intTheArray(81, 0, "1786_1881_1955_1916_0");
     
        intTheArray(82, 0, "1786_1844_1955_1879_0");
        intTheArray(83, 0, "1786_1807_1955_1842_0");
        intTheArray(84, 0, "637_2008_715_2046_0");

     
        intTheArray(85, 0, "1786_1770_1955_1805_0");
        intTheArray(86, 0, "1741_1733_1910_1768_0");
        intTheArray(87, 0, "717_2008_886_2043_0");

       
        intTheArray(88, 0, "1355_727_1423_795_5");
        intTheArray(89, 0, "1462_1064_1552_1155_0");
        intTheArray(90, 0, "1370_1064_1460_1155_0");

     
        intTheArray(91, 0, "1413_1291_1503_1382_0");
        intTheArray(92, 0, "1427_1421_1517_1512_0");
        intTheArray(93, 0, "1509_1514_1599_1605_0");

     
        intTheArray(94, 0, "1459_1194_1549_1285_0");
        intTheArray(95, 0, "1551_1190_1641_1281_0");
        intTheArray(96, 0, "1005_241_1111_292_0");

     
        intTheArray(97, 0, "1786_1397_1967_1494_0");
        intTheArray(97, 1, "1786_1298_1967_1395_0");
        intTheArray(99, 0, "1038_57_1169_110_0");

     
        intTheArray(100, 0, "166_1857_328_2014_0");
        intTheArray(100, 1, "2_1857_164_2014_0");
        intTheArray(101, 0, "1786_1199_1967_1296_0");

       
        intTheArray(101, 1, "1786_1100_1967_1197_0");
        intTheArray(103, 0, "1786_1001_1967_1098_0");
        intTheArray(103, 1, "1786_902_1967_999_0");

     
        intTheArray(106, 0, "1642_1683_1739_1769_0");
        intTheArray(107, 0, "1171_934_1767_1020_0");
        intTheArray(108, 0, "888_1999_1058_2046_0");

     
        intTheArray(109, 0, "518_870_1112_1284_0");
        intTheArray(110, 0, "2_1441_596_1855_0");
        intTheArray(111, 0, "1044_1685_1640_1771_0");

     
        intTheArray(112, 0, "1602_1633_1903_1681_0");
        intTheArray(113, 0, "1299_1633_1600_1681_0");
        intTheArray(114, 0, "1642_196_1784_253_0");

       
        intTheArray(115, 0, "588_1857_844_2006_0");
        intTheArray(115, 1, "330_1857_586_2006_0");
        intTheArray(117, 0, "881_57_1036_197_0");

        
        intTheArray(117, 1, "724_57_879_197_0");
        intTheArray(119, 0, "1005_294_1108_411_0");
        intTheArray(120, 0, "1643_1249_1767_1306_0");

     
        intTheArray(121, 0, "518_1286_1169_1426_0");
        intTheArray(122, 0, "1643_1190_1767_1247_0");
        intTheArray(123, 0, "1242_1064_1368_1195_0");

       
        intTheArray(123, 1, "1114_1064_1240_1195_0");
        intTheArray(125, 0, "850_809_974_866_0");
        intTheArray(126, 0, "724_809_848_866_0");

       
        intTheArray(127, 0, "1038_112_1162_169_0");
        intTheArray(128, 0, "879_258_1003_315_0");
        intTheArray(129, 0, "879_199_1003_256_0");

        
        intTheArray(130, 0, "1299_1425_1425_1556_0");
        intTheArray(130, 1, "1171_126_1297_257_0");
        intTheArray(132, 0, "1960_1506_2044_1595_0");

     
        intTheArray(133, 0, "2_2_722_868_0");
        intTheArray(134, 0, "1475_1999_1529_2042_0");
        intTheArray(135, 0, "1419_1999_1473_2042_0");

     
        intTheArray(136, 0, "1250_1999_1305_2042_0");
        intTheArray(137, 0, "1363_1999_1417_2042_0");
        intTheArray(138, 0, "1307_1999_1361_2042_0");

        intTheArray(139, 0, "2_1284_566_1897_3");
        intTheArray(140, 0, "1304_2_2024_1282_3");
        intTheArray(141, 0, "157_1899_310_2034_3");
     
        intTheArray(141, 1, "2_1899_155_2034_3");
        intTheArray(143, 0, "1676_1430_1836_1476_3");
        intTheArray(144, 0, "788_954_1210_1107_3");
     
        intTheArray(145, 0, "1584_1824_1660_1902_3");
        intTheArray(145, 1, "1506_1968_1582_2046_3");
        intTheArray(147, 0, "1176_1630_1270_1727_3");
     
        intTheArray(147, 1, "1176_1531_1270_1628_3");
        intTheArray(149, 0, "788_1876_960_2029_3");
        intTheArray(149, 1, "2_1109_174_1262_3");
        intTheArray(151, 0, "524_954_696_1107_3");
        intTheArray(151, 1, "350_954_522_1107_3");
       
        intTheArray(153, 0, "1676_1382_1836_1428_3");
        intTheArray(154, 0, "1506_1888_1582_1966_3");
        intTheArray(154, 1, "1428_1968_1504_2046_3");
        intTheArray(156, 0, "1676_1334_1836_1380_3");
        intTheArray(157, 0, "1428_1888_1504_1966_3");
        intTheArray(157, 1, "1429_1808_1505_1886_3");
        intTheArray(159, 0, "176_954_348_1107_3");
        intTheArray(159, 1, "2_954_174_1107_3");
        intTheArray(161, 0, "1429_1728_1505_1806_3");
        intTheArray(161, 1, "698_954_774_1032_3");
      
        intTheArray(163, 0, "1299_1334_1674_1482_3");
        intTheArray(163, 1, "176_1109_551_1257_3");
        intTheArray(165, 0, "1840_1284_2034_1346_3");
        intTheArray(166, 0, "733_1466_911_1514_3");
        intTheArray(167, 0, "698_1034_764_1096_3");
        intTheArray(168, 0, "1778_1478_1825_1510_3");
        intTheArray(169, 0, "1299_1284_1838_1332_3");
        intTheArray(170, 0, "568_1109_1195_1464_3");
        intTheArray(171, 0, "312_2023_405_2044_3");
        intTheArray(172, 0, "1272_1606_1578_1726_3");
        intTheArray(172, 1, "868_1516_1174_1636_3");
        intTheArray(174, 0, "1607_1577_1776_1646_3");
        intTheArray(175, 0, "2026_70_2045_91_3");
        intTheArray(176, 0, "2026_116_2044_137_3");
        intTheArray(177, 0, "2026_47_2045_68_3");
        intTheArray(178, 0, "2026_93_2044_114_3");
        intTheArray(179, 0, "2026_24_2045_45_3");
        intTheArray(180, 0, "568_1648_738_1698_3");
        intTheArray(181, 0, "1580_1648_1773_1822_3");
        intTheArray(181, 1, "958_1700_1151_1874_3");
        intTheArray(183, 0, "763_1700_956_1874_3");
        intTheArray(183, 1, "568_1700_761_1874_3");
        intTheArray(185, 0, "1778_1524_1971_1698_3");
        intTheArray(185, 1, "1838_1348_2031_1522_3");
        intTheArray(187, 0, "2_2_1302_952_3");
        intTheArray(188, 0, "1336_1916_1426_2006_3");
        intTheArray(188, 1, "1337_1728_1427_1818_3");
        intTheArray(190, 0, "1336_1824_1426_1914_3");
        intTheArray(190, 1, "1245_1729_1335_1819_3");
        intTheArray(192, 0, "1153_1729_1243_1819_3");
        intTheArray(192, 1, "740_1606_830_1696_3");
        intTheArray(194, 0, "1212_1046_1302_1136_3");
        intTheArray(194, 1, "1212_954_1302_1044_3");
        intTheArray(196, 0, "1149_1876_1334_1979_3");
        intTheArray(196, 1, "962_1876_1147_1979_3");
        intTheArray(198, 0, "568_1466_731_1531_3");
        intTheArray(199, 0, "646_1591_722_1632_3");
        intTheArray(200, 0, "1676_1478_1776_1575_3");
        intTheArray(200, 1, "1197_1432_1297_1529_3");
        intTheArray(202, 0, "1197_1333_1297_1430_3");
        intTheArray(202, 1, "1197_1234_1297_1331_3");
        intTheArray(204, 0, "568_1591_644_1632_3");
        intTheArray(205, 0, "1197_1138_1300_1232_3");
        intTheArray(206, 0, "568_1533_866_1589_3");
        intTheArray(207, 0, "396_1899_478_2021_3");
        intTheArray(208, 0, "312_1899_394_2021_3");
        intTheArray(209, 0, "1299_1484_1605_1604_3");
        intTheArray(209, 1, "480_1899_786_2019_3");
        intTheArray(211, 0, "2026_2_2046_22_3");

        intTheArray(270, 0, "1930_317_2023_418_1");
        intTheArray(270, 1, "1930_214_2023_315_1");
        intTheArray(272, 0, "1930_111_2023_212_1");
        intTheArray(272, 1, "1808_640_1901_741_1");
        intTheArray(274, 0, "724_674_1054_902_1");
        intTheArray(275, 0, "655_1425_675_1445_1");
        intTheArray(276, 0, "655_1425_675_1445_1");

        intTheArray(277, 0, "1026_904_1046_924_1");
        intTheArray(278, 0, "255_1892_594_1996_1");
        intTheArray(279, 0, "236_1998_424_2043_1");

        intTheArray(280, 0, "1969_986_2003_1026_0");


        intTheArray(284, 0, "1446_111_1626_431_1");
        intTheArray(285, 0, "2_2_722_874_1");
        intTheArray(286, 0, "813_1978_881_2046_5");
        intTheArray(287, 0, "1023_1978_1091_2046_5");
        intTheArray(288, 0, "883_1978_951_2046_5");
        intTheArray(289, 0, "1355_727_1423_795_5");
        intTheArray(290, 0, "1943_708_2013_808_1");
        intTheArray(291, 0, "1958_1412_2028_1512_1");
        intTheArray(292, 0, "1366_551_1436_651_1");
        intTheArray(293, 0, "164_1946_234_2046_1");
        intTheArray(294, 0, "1366_551_1436_651_1");
        intTheArray(295, 0, "1958_1412_2028_1512_1");
        intTheArray(296, 0, "1432_1453_1583_1507_1");
        intTheArray(297, 0, "1589_1415_1775_1469_1");
        intTheArray(298, 0, "1026_1362_1244_1536_1");
        intTheArray(299, 0, "1748_925_1941_1099_1");
        intTheArray(300, 0, "1748_749_1941_923_1");
        intTheArray(301, 0, "1553_925_1746_1099_1");
        intTheArray(301, 1, "1553_749_1746_923_1");
        intTheArray(303, 0, "1358_861_1551_1035_1");
        intTheArray(303, 1, "1358_685_1551_859_1");
        intTheArray(305, 0, "1358_1853_1551_2027_1");
        intTheArray(305, 1, "1163_1853_1356_2027_1");
        intTheArray(307, 0, "1943_1002_2043_1096_1");
        intTheArray(308, 0, "1943_906_2043_1000_1");
        intTheArray(309, 0, "1943_810_2043_904_1");
        intTheArray(310, 0, "1903_612_2003_706_1");
        intTheArray(311, 0, "1867_1949_1967_2043_1");
        intTheArray(312, 0, "1930_516_2030_610_1");
        intTheArray(313, 0, "1903_1234_2003_1328_1");
        intTheArray(314, 0, "1930_420_2030_514_1");


        intTheArray(315, 0, "861_1978_1161_2043_1");
        intTheArray(316, 0, "861_1978_1161_2043_1");
        intTheArray(317, 0, "861_1911_1161_1976_1");
        intTheArray(318, 0, "861_1844_1161_1909_1");
        intTheArray(319, 0, "644_1684_944_1749_1");
        intTheArray(320, 0, "655_1510_955_1575_1");
        intTheArray(321, 0, "1628_515_1928_580_1");
        intTheArray(322, 0, "1056_876_1356_941_1");
        intTheArray(323, 0, "2_1690_253_1944_1");
        intTheArray(324, 0, "1026_943_1326_1143_1");
        intTheArray(325, 0, "724_1308_1024_1508_1");
        intTheArray(326, 0, "1628_313_1928_513_1");
        intTheArray(327, 0, "724_1106_1024_1306_1");
        intTheArray(328, 0, "1628_111_1928_311_1");
        intTheArray(329, 0, "255_1690_555_1890_1");
        intTheArray(330, 0, "1056_674_1356_874_1");
        intTheArray(331, 0, "724_904_1024_1104_1");
        intTheArray(332, 0, "449_1997_482_2027_5");
        intTheArray(333, 0, "484_1997_517_2027_5");
        intTheArray(334, 0, "1535_1063_1637_1167_5");
        intTheArray(334, 1, "1163_1033_1265_1137_5");
        intTheArray(335, 0, "1526_1169_1620_1261_5");
        intTheArray(335, 1, "1163_1139_1257_1231_5");
        intTheArray(336, 0, "1835_1735_1989_1864_5");
        intTheArray(336, 1, "1880_1604_2034_1733_5");


		intTheArray(339, 0, "1240_3_1900_973_7");
		intTheArray(340, 0, "1226_977_1886_1947_7");
        intTheArray(341, 0, "578_3_1238_973_7");
        intTheArray(342, 0, "564_1025_1224_1995_7");
        intTheArray(343, 0, "2_1025_562_2019_7");
        intTheArray(344, 0, "2_2_576_1022_7");

        intTheArray(345, 0, "724_368_1444_549_1");
        intTheArray(346, 0, "2_1242_722_1423_1");
        intTheArray(347, 0, "724_185_1444_366_1");
        intTheArray(348, 0, "2_1059_722_1240_1");
        intTheArray(349, 0, "724_2_1444_183_1");
        intTheArray(350, 0, "2_876_722_1057_1");
        intTheArray(351, 0, "946_1691_1209_1842_1");
        intTheArray(351, 1, "1222_1543_1485_1694_1");
        intTheArray(353, 0, "1603_1785_1764_1846_1");
        intTheArray(354, 0, "2_1425_653_1565_1");
        intTheArray(355, 0, "1801_1572_1962_1633_1");
		intTheArray(356, 0, "957_1538_1220_1689_1");
        intTheArray(356, 1, "596_1858_859_2009_1");
        intTheArray(358, 0, "1867_1792_2022_1947_1");
        intTheArray(359, 0, "1710_1848_1865_2003_1");
        intTheArray(360, 0, "1801_1635_1956_1790_1");
        intTheArray(361, 0, "1644_1628_1799_1783_1");
        intTheArray(362, 0, "1801_1415_1956_1570_1");
        intTheArray(363, 0, "1553_1853_1708_2008_1");
        intTheArray(364, 0, "1644_1471_1799_1626_1");
        intTheArray(365, 0, "1487_1509_1642_1664_1");
		intTheArray(366, 0, "1811_1792_1856_1845_1");
        intTheArray(367, 0, "1328_1037_1488_1137_1");
        intTheArray(367, 1, "2_1946_162_2046_1");
        intTheArray(369, 0, "557_1751_841_1856_1");
        intTheArray(369, 1, "644_1577_928_1682_1");
		intTheArray(371, 0, "1603_640_1806_747_1");
        intTheArray(372, 0, "426_1998_573_2039_1");
		
        intTheArray(373, 0, "1746_1258_1901_1413_1");
        intTheArray(374, 0, "1589_1258_1744_1413_1");
        intTheArray(375, 0, "1432_1296_1587_1451_1");
        intTheArray(376, 0, "1743_1101_1898_1256_1");
        intTheArray(377, 0, "1586_1101_1741_1256_1");
        intTheArray(378, 0, "1429_1139_1584_1294_1");
        intTheArray(379, 0, "1446_528_1601_683_1");
        intTheArray(380, 0, "1446_1696_1601_1851_1");
        intTheArray(381, 0, "1446_2_2003_109_1");
        intTheArray(382, 0, "1603_582_1891_638_1");
        intTheArray(383, 0, "843_1751_927_1835_1");
        intTheArray(384, 0, "1211_1696_1444_1851_1");
        intTheArray(385, 0, "1246_1344_1430_1541_1");
        intTheArray(385, 1, "1243_1145_1427_1342_1");
        intTheArray(387, 0, "2_1567_642_1688_1");
        intTheArray(388, 0, "724_551_1364_672_1");
        intTheArray(389, 0, "1900_1101_2037_1232_1");
        intTheArray(390, 0, "1446_433_1626_526_1");
        intTheArray(391, 0, "1026_1145_1241_1360_1");
        intTheArray(392, 0, "1903_1330_1983_1410_1");
        intTheArray(393, 0, "1603_582_1747_638_1");
        intTheArray(394, 0, "1391_1712_1509_1838_5");
        intTheArray(394, 1, "1391_1592_1509_1718_5");
        intTheArray(395, 0, "1328_885_1343_912_1");
        intTheArray(396, 0, "1086_1360_1447_1502_5");
        intTheArray(396, 1, "1464_1360_1844_1502_5");
        
     
        // Animation 0. Row 0 is the first frame's rectangle, and each later row gives a strip
        // start position plus an inclusive frame range; a row ending in 6_11 covers frames 6 to
        // 11.
        intTheAnimationArray(0, 0, "2_2_332_313_3");
        intTheAnimationArray(0, 1, "2_2_0_5_3");
        intTheAnimationArray(0, 2, "2_315_6_11_3");
        intTheAnimationArray(0, 3, "2_315_12_14_3");
        // 0.0666 seconds per frame is about 15 frames per second.
        animationCd[0] = 0.0666f;
        animationLength[0] = 15;
        // After its last frame, animation 0 switches to animation 1 and resizes itself to the size
        // given by HT_UI_MAIN.getW and getH of 31.
        changeToOtherAni[0] = 1;
        changeToOtherAniScale[0, 0] = HT_UI_MAIN.getW(31);
        changeToOtherAniScale[0, 1] = HT_UI_MAIN.getH(31);

        intTheAnimationArray(1, 0, "998_628_1156_783_3");
        intTheAnimationArray(1, 1, "998_628_0_5_3");
        intTheAnimationArray(1, 2, "2_941_6_14_3");
        animationCd[1] = 0.0666f;
        animationLength[1] = 15;

        intTheAnimationArray(2, 0, "1198_1122_1300_1269_2");
        intTheAnimationArray(2, 1, "1198_1122_0_7_2");
        intTheAnimationArray(2, 2, "2_1274_8_26_2");
        intTheAnimationArray(2, 3, "2_1423_27_34_2");

        animationCd[2] = 0.0666f;
        animationLength[2] = 35;
		// Animations 2 and 5 hand over to each other, so they keep alternating without end.
		changeToOtherAni[2] = 5;



        intTheAnimationArray(3, 0, "2_2_223_95_1");
        intTheAnimationArray(3, 1, "2_2_0_8_1");
        intTheAnimationArray(3, 2, "2_97_9_14_1");
        animationCd[3] = 0.0666f;
        animationLength[3] = 15;

        intTheAnimationArray(4, 0, "2_2_223_95_4");
        intTheAnimationArray(4, 1, "2_2_0_8_4");
        intTheAnimationArray(4, 2, "2_97_9_14_4");
        animationCd[4] = 0.0666f;
        animationLength[4] = 15;

        intTheAnimationArray(5, 0, "1379_952_1469_1102_2");
        intTheAnimationArray(5, 1, "1379_952_0_6_2");
        intTheAnimationArray(5, 2, "2_1122_7_19_2");
        animationCd[5] = 0.0666f;
        animationLength[5] = 20;
        changeToOtherAni[5] = 2;



        intTheAnimationArray(6, 0, "334_1267_444_1380_4");
        intTheAnimationArray(6, 1, "334_1267_0_8_4");
        animationCd[6] = 0.0666f;
        animationLength[6] = 9;
        // Negative, so Update deactivates the GameObject once the ninth frame has been drawn.
        changeToOtherAni[6] = -1;


        // Each later row covers a single frame with its own start position, so frames need not lie
        // in one strip; every frame still takes its width and height from row 0.
        intTheAnimationArray(7, 0, "861_1978_1161_2043_1");
        intTheAnimationArray(7, 1, "861_1911_1_1_1");
        intTheAnimationArray(7, 2, "1628_515_2_2_1");
        animationCd[7] = 0.088f;
        animationLength[7] = 3;
        // Points to itself, so the animation loops through the switching branch in Update, which
        // calls setType(7) each time round.
        changeToOtherAni[7] = 7;

        intTheAnimationArray(8, 0, "1026_943_1326_1143_1");
        intTheAnimationArray(8, 1, "724_1308_1_1_1");
        intTheAnimationArray(8, 2, "1628_313_2_2_1");
        intTheAnimationArray(8, 3, "724_1106_3_3_1");
        intTheAnimationArray(8, 4, "1628_111_4_4_1");
        intTheAnimationArray(8, 5, "255_1690_5_5_1");
        intTheAnimationArray(8, 6, "1056_674_6_6_1");
        intTheAnimationArray(8, 7, "724_904_7_7_1");
        animationCd[8] = 0.088f;
        animationLength[8] = 8;
        changeToOtherAni[8] = 8;

        intTheAnimationArray(9, 0, "1867_1792_2022_1947_1");
        intTheAnimationArray(9, 1, "1710_1848_1_1_1");
        intTheAnimationArray(9, 2, "1801_1635_2_2_1");
        intTheAnimationArray(9, 3, "1644_1628_3_3_1");
        intTheAnimationArray(9, 4, "1801_1415_4_4_1");
        intTheAnimationArray(9, 5, "1553_1853_5_5_1");
        intTheAnimationArray(9, 6, "1644_1471_6_6_1");
        intTheAnimationArray(9, 7, "1487_1509_7_7_1");
        animationCd[9] = 0.088f;
        animationLength[9] = 8;
        changeToOtherAni[9] = 9;

		// These write the same values into the same imgUv slots as the earlier calls, so the table
		// is left unchanged.
		intTheArray(373, 0, "1746_1258_1901_1413_1");
		intTheArray(374, 0, "1589_1258_1744_1413_1");
		intTheArray(375, 0, "1432_1296_1587_1451_1");
		intTheArray(376, 0, "1743_1101_1898_1256_1");
		intTheArray(377, 0, "1586_1101_1741_1256_1");
		intTheArray(378, 0, "1429_1139_1584_1294_1");
		intTheArray(379, 0, "1446_528_1601_683_1");
		intTheArray(380, 0, "1446_1696_1601_1851_1");

        // Animation 10 draws the same atlas rectangles as images 373 to 380, one frame per row.
        intTheAnimationArray(10, 0, "1746_1258_1901_1413_1");
		intTheAnimationArray(10, 1, "1589_1258_1_1_1");
		intTheAnimationArray(10, 2, "1432_1296_2_2_1");
		intTheAnimationArray(10, 3, "1743_1101_3_3_1");
		intTheAnimationArray(10, 4, "1586_1101_4_4_1");
		intTheAnimationArray(10, 5, "1429_1139_5_5_1");
		intTheAnimationArray(10, 6, "1446_528_6_6_1");
		intTheAnimationArray(10, 7, "1446_1696_7_7_1");
        animationCd[10] = 0.088f;
        animationLength[10] = 8;
        changeToOtherAni[10] = 10;
	}
	/// <summary>
	/// Splits on '_' and parses the first five parts into imgUv. Fewer than five parts, an index of
	/// 400 or more, or a row above 2 throws; any extra parts are ignored.
	/// </summary>
	public static void intTheArray(int index, int move, string str)
    {
        string[] a = str.Split('_');
        imgUv[index, move, 0] = float.Parse(a[0]);
        imgUv[index, move, 1] = float.Parse(a[1]);
        imgUv[index, move, 2] = float.Parse(a[2]);
        imgUv[index, move, 3] = float.Parse(a[3]);
        imgUv[index, move, 4] = float.Parse(a[4]);
    }

    /// <summary>
    /// Same parsing for imgMoveUv, whose index must be below 11 and whose row must be below 8.
    /// </summary>
    public static void intTheAnimationArray(int index, int move, string str)
    {
        string[] a = str.Split('_');
        imgMoveUv[index, move, 0] = float.Parse(a[0]);
        imgMoveUv[index, move, 1] = float.Parse(a[1]);
        imgMoveUv[index, move, 2] = float.Parse(a[2]);
        imgMoveUv[index, move, 3] = float.Parse(a[3]);
        imgMoveUv[index, move, 4] = float.Parse(a[4]);
    }
	/// <summary>
	/// Records the starting scale and depth, then builds the two working meshes from this object's
	/// mesh. Reading MeshFilter.mesh gives the object its own mesh instance, so the UV edits stay
	/// off the shared asset.
	/// </summary>
	void Awake()
	{
        oldScaleX = transform.localScale.x;
        oldScaleY = transform.localScale.y;
        oldPositionZ = transform.localPosition.z;
       
        nowMf = GetComponent<MeshFilter>();
        nowMf.mesh.MarkDynamic();
        mesh1 = new Mesh();
        mesh2 = new Mesh();
        initTheMesh(mesh1);
        initTheMesh(mesh2);
    }
    /// <summary>
    /// Copies geometry, normals, tangents, UVs, colours and triangles so the copy renders the same
    /// way; setUVPosition later edits this copied uv array.
    /// </summary>
    void initTheMesh(Mesh ms)
    {
        ms.vertices = nowMf.mesh.vertices;
        ms.normals = nowMf.mesh.normals;
        ms.tangents = nowMf.mesh.tangents;
        ms.uv = nowMf.mesh.uv;
        ms.colors32 = nowMf.mesh.colors32;
        ms.triangles = nowMf.mesh.triangles;
        ms.RecalculateBounds();
        ms.MarkDynamic();
    }
    

    // Use this for initialization
    void Start()
    {
  
    }

    /// <summary>
    /// Slides the object relative to its parent by its local X scale as now runs from 0 to all.
    /// With oldPositionX 2, scale 4, now 1 and all 4, deta is 2 - 4 * 0.75 = -1 and x becomes the
    /// parent's x - 1. An all of 0 returns first, so there is no division by zero.
    /// </summary>
    public void setMyScaleX(float all,float now) 
    {
        if (all == 0)
        {
            return;
        }
        float myScaleX = transform.localScale.x;
        float deta = oldPositionX - myScaleX * (1 - now / all);
        transform.position = new Vector3(transform.parent.position.x + deta, transform.position.y, transform.position.z);
    }
    /// <summary>
    /// Rectangle test against the object's world centre, using lossyScale as its width and height.
    /// It returns true only when the point falls inside and the state was updated.
    /// </summary>
    public bool CheckTouch(float x, float y, int status)
    {
        if (isDead)
        {
            return false;
        }
        // A checkbox toggles only on a push inside its box; a hover inside, or any touch outside,
        // changes nothing and returns false.
        if (funType == FUN_TYPE_CHECKBOX)
        {
            if (UnityEngine.Mathf.Abs(x - transform.position.x) < transform.lossyScale.x / 2)
            {


                if (UnityEngine.Mathf.Abs(y - transform.position.y) < transform.lossyScale.y / 2)
                {
                    if (status == BUTTON_STAT_PUSH)
                    {
                        // FREE becomes OVER (checked), and any other state becomes FREE.
                        buttonStat = (buttonStat == BUTTON_STAT_FREE ? BUTTON_STAT_OVER : BUTTON_STAT_FREE);
                        ChangeShow();
                        return true;

                    }
                }
            }
        }
        else if (funType == FUN_TYPE_BUTTON || funType == FUN_TYPE_ANIMATION)
        {
            // Buttons and animations take the caller's status while the point is inside. Outside,
            // they drop back to FREE, so a press that moves off the control makes IsPush report
            // false.
            if (UnityEngine.Mathf.Abs(x - transform.position.x) < transform.lossyScale.x / 2)
            {

                if (UnityEngine.Mathf.Abs(y - transform.position.y) < transform.lossyScale.y / 2)
                {
                    buttonStat = status;
                    ChangeShow();
                    return true;
                }
            }
            buttonStat = BUTTON_STAT_FREE;
            ChangeShow();
            return false;
        }
        // FUN_TYPE_IMG objects never react to touches here.
        return false;

    }

    /// <summary>
    /// Circular variant of CheckTouch. The radius is half the smaller world scale and is compared
    /// squared: with scale 2 by 3, r is 2 and the limit r * r / 4 is 1, so a point exactly 1 unit
    /// away still counts as a hit.
    /// </summary>
    public bool CheckSphere(float x, float y, int status)
    {
        if (isDead)
        {
            return false;
        }
        if (funType == FUN_TYPE_CHECKBOX)
        {
            float r = transform.lossyScale.x > transform.lossyScale.y ? transform.lossyScale.y : transform.lossyScale.x;

            if ((x - transform.position.x) * (x - transform.position.x) + (y - transform.position.y) * (y - transform.position.y) <= r * r / 4)
            {

                if (status == BUTTON_STAT_PUSH)
                {
                    buttonStat = (buttonStat == BUTTON_STAT_FREE ? BUTTON_STAT_OVER : BUTTON_STAT_FREE);
                    ChangeShow();
                    return true;

                }

            }
        }
        else
        {
            // Unlike CheckTouch, this branch covers every non-checkbox funType, FUN_TYPE_IMG
            // included.
            float r = transform.lossyScale.x > transform.lossyScale.y ? transform.lossyScale.y : transform.lossyScale.x;

            if ((x - transform.position.x) * (x - transform.position.x) + (y - transform.position.y) * (y - transform.position.y) <= r * r / 4)
        {

            buttonStat = status;
            ChangeShow();
            return true;
        }
            buttonStat = BUTTON_STAT_FREE;
            ChangeShow();
            return false;
        }
        return false;

    }


    /// <summary>
    /// Redraws only when the state actually changes.
    /// </summary>
    public void changeToState(int state)
    {
        if (buttonStat != state)
        {
            buttonStat = state;
            ChangeShow();
        }
    }
    /// <summary>
    /// Drops hover or press back to FREE but leaves DEAD alone, so a disabled control keeps its
    /// dead image.
    /// </summary>
    public void ClearShow()
    {
        if (buttonStat != BUTTON_STAT_FREE && buttonStat != BUTTON_STAT_DEAD)
        {
            buttonStat = BUTTON_STAT_FREE;
            ChangeShow();
        }
    }
    /// <summary>
    /// Turns buttonStat into a picture: FREE and PUSH show the current frame, OVER shows the row-1
    /// image and DEAD the row-2 image. A missing row, recognised by a right edge of 0, falls back
    /// to row 0.
    /// </summary>
    public void ChangeShow()
    {
        if (buttonStat == BUTTON_STAT_FREE || buttonStat == BUTTON_STAT_PUSH)
        {
            setUVPosition(nowAnimationIndex);
            // Undoes the hover enlargement, but only once a base scale has been captured.
            if (isBig && bigOldScaleX != 0)
            {
                transform.localScale = new Vector3(bigOldScaleX, bigOldScaleY, transform.localScale.z);
            }
        }
        else if (buttonStat == BUTTON_STAT_OVER)
        {
            setUVPosition(imgUv[type, 1, 2] == 0 ? 0 : 1);
            if (isBig)
            {
                // Captures the base scale only the first time. Repeated OVER redraws then multiply
                // the same base instead of compounding the 1.2 and 1.1 factors.
                if (bigOldScaleX == 0)
                {
                    bigOldScaleX = transform.localScale.x;
                    bigOldScaleY = transform.localScale.y;
                }
                transform.localScale = new Vector3(bigOldScaleX * 1.2f, bigOldScaleY * 1.1f, transform.localScale.z);
            }
        }
        else if (buttonStat == BUTTON_STAT_DEAD)
        {
            setUVPosition(imgUv[type, 2, 2] == 0 ? 0 : 2);
        }

    }

    /// <summary>
    /// Only sets the flag; the scale changes on the next ChangeShow.
    /// </summary>
    public void SetBig(bool isBig)
    {
        this.isBig = isBig;
    }
    /// <summary>
    /// For a checkbox, this means checked.
    /// </summary>
    public bool isOver()
    {
        if (isDead)
        {
            return false;
        }
        bool a = buttonStat == BUTTON_STAT_OVER;
        return a;
    }

    /// <summary>
    /// For a checkbox, this reports checked (OVER). For other types it reports PUSH and plays the
    /// button sound through HT_UI_MAIN every time it returns true, so polling it while the state
    /// stays PUSH plays the sound again on each call.
    /// </summary>
    public bool IsPush()
    {
        if (isDead)
        {
            return false;
        }
        if (funType == FUN_TYPE_CHECKBOX)
        {
            if (buttonStat == BUTTON_STAT_OVER)
            {

                return true;

            }
            return false;
        }
        else
        {

            bool a = buttonStat == BUTTON_STAT_PUSH;
            if (a)
            {
				HT_UI_MAIN.playButtonMusic();
			}
            return a;
        }

    }

    /// <summary>
    /// Reads and consumes the state. It resets buttonStat to FREE without calling ChangeShow, so
    /// the drawn image stays until the next redraw.
    /// </summary>
    public int GetStat()
    {
        int stat = buttonStat;
        buttonStat = BUTTON_STAT_FREE;
        return stat;
    }
    /// <summary>
    /// Reads without resetting, so a checkbox keeps its checked state.
    /// </summary>
    public int GetCheckBoxStat()
    {
        int stat = buttonStat;

        return stat;
    }
    /// <summary>
    /// Runs two independent timers, one for blinking and one for stepping animation frames.
    /// </summary>
    void Update()
    {
        if (isBling && Time.time > blingTime)
        {
			// The next blink is set a quarter second ahead, and the frame chosen depends on that
			// future time. At Time.time 3.1, blingTime 3.35 gives 335 % 50 = 35, so the over
			// frame; about 0.25 s later, 3.61 gives 11, so frame 0.
			blingTime = Time.time + 0.25f;
			if ((int)(blingTime * 100) % 50 < 26)
            {
				setUVPosition(0);
			}
			else
            {
				setUVPosition(imgUv[type, 1, 2] == 0 ? 0 : 1);
			}
		}
		// Only animations with more than one frame step. Each step draws the current index and
		// then advances it, and type must be below 11 to index these arrays.
		if (funType == FUN_TYPE_ANIMATION && animationLength[type] >1 &&Time.time > lastChangeImgTime + animationCd[type])
        {
			lastChangeImgTime = Time.time;
			setUVPosition (nowAnimationIndex);
			nowAnimationIndex ++;

			// At the end, a positive changeToOtherAni switches animation, a negative one hides the
			// object, and 0 restarts at frame 0 of the same animation.
			if (nowAnimationIndex == animationLength[type])
            {
				if (changeToOtherAni [type] > 0)
                {
                    float scaleX = changeToOtherAniScale [type, 0];
                    float scaleY = changeToOtherAniScale [type, 1];
                    // A zero configured size is replaced by one built from the frame-0 rectangle's
                    // pixel width and height through HT_UI_MAIN.getW.
                    if (changeToOtherAniScale [type, 0] == 0)
                    {
                        scaleX = HT_UI_MAIN.getW(imgMoveUv[type, 0, 2] - imgMoveUv[type, 0, 0]);
                    }
                    if (changeToOtherAniScale [type, 1] == 0)
                    {
                        scaleY = HT_UI_MAIN.getW(imgMoveUv[type, 0, 3] - imgMoveUv[type, 0, 1]);
                    }
                    // Dividing by the parent's scale turns the wanted size into local scale.
                    if (transform.parent != null)
                    {
                        scaleX /= transform.parent.localScale.x;
                        scaleY /= transform.parent.localScale.y;
                    }
                    // The computed size is applied only when at least one size was configured.
                    // Every animation except 0 has zeros in the table, so their scale stays as it
                    // is.
                    if (changeToOtherAniScale [type, 0] != 0 || changeToOtherAniScale [type, 1] != 0)
                    {
                        transform.localScale = new Vector3(scaleX, scaleY, transform.localScale.z);
                    }
					// setType resets the frame index and the crop, and records the position for
					// the new animation.
					setType (changeToOtherAni[type]);
                }
                else if (changeToOtherAni [type] < 0)
                {
                    // A deactivated object stops receiving Update calls, so the animation halts
                    // here.
                    gameObject.SetActive(false);
                }
                    // This also runs after a switch, where setType has already set the index to 0.
                    nowAnimationIndex = 0;
            }
        }
    }

    /// <summary>
    /// Changes what is drawn and resets the per-image state. Frame 0 is drawn at once, and the
    /// current scale and world x become the baseline that setMyScaleX and SetVisible use. For
    /// animations, type must be below 11.
    /// </summary>
    public void setType(int type)
    {
        this.type = type;
        setUVPosition(0);
        oldScaleX = transform.localScale.x;
        oldPositionX = transform.position.x;
        nowAnimationIndex = 0;
        xScaleFloat = 1;
        isBack = false;
    }
    /// <summary>
    /// Does nothing when neither value changes, so calling it every frame does not restart the
    /// animation or clear the crop.
    /// </summary>
    public void setType(int type,int funType)
    {
        if (this.type == type && this.funType == funType)
        {
            return;
        }
        this.funType = funType;
        setType(type);

    }
    /// <summary>
    /// Dead objects fail the hit tests, isOver and IsPush through isDead, and they show the row-2
    /// image; reviving an object returns it to FREE.
    /// </summary>
    public void setDead(bool isDead)
    {
        this.isDead = isDead;
        if(isDead){
            buttonStat = BUTTON_STAT_DEAD;
            
        }else{
            buttonStat = BUTTON_STAT_FREE;
        }
        ChangeShow();
    }
    /// <summary>
    /// Redraws at once so the mirrored UVs take effect.
    /// </summary>
    public void SetFaceLeft(bool isFaceLeft)
    {
        this.isFaceLeft = isFaceLeft;
        ChangeShow();
    }
	/// <summary>
	/// Crops the drawn image horizontally and redraws the current frame. xScaleFloat is the
	/// fraction kept, and isBack chooses whether the left part or the right part survives.
	/// </summary>
	public void setSpectionUV(float xScaleFloat, bool isBack=false){
		this.xScaleFloat = xScaleFloat;
        this.isBack = isBack;
        setUVPosition (nowAnimationIndex);
	}
	/// <summary>
	/// Resolves the rectangle and material for the given index from the current table, switches the
	/// material if needed, and writes the four corner UVs into the next buffer mesh.
	/// </summary>
	void setUVPosition(int index)
    {
		float uvPositionX = 0;
		float uvPositionY = 0;
		float uvPositionZ = 0;
		float uvPositionW = 0;
		float imgIndex = 0;

		float moveLength = 0;
		// Animation frames after 0 are looked up in strip rows 1 to 7, and the first row whose
		// inclusive range holds the index wins; if no row matches, every value stays 0. With a
		// frame width of 100 from row 0 and a strip starting at x 10 that covers frames 4 to 9,
		// frame 6 spans x 10 + 102 * 2 = 214 to 314.
		if (funType == FUN_TYPE_ANIMATION && index != 0)
        {
            for (int i = 1;i < 8;i ++)
            {
                if (index >= imgMoveUv[type, i, 2] && index <= imgMoveUv[type, i, 3])
                {
                    moveLength = imgMoveUv[type, 0, 2] - imgMoveUv[type, 0, 0];
					uvPositionX = imgMoveUv[type, i, 0] + (moveLength + 2) * (index - imgMoveUv[type, i, 2]);
                    uvPositionY = imgMoveUv[type, i, 1];
                    uvPositionZ = imgMoveUv[type, i, 0] + (index - imgMoveUv[type, i, 2]) * (moveLength + 2) + moveLength;
					// Height also comes from row 0, so every frame of an animation has one size.
					uvPositionW = imgMoveUv[type, i, 1] + imgMoveUv[type, 0, 3] - imgMoveUv[type, 0, 1]; 
                    imgIndex = imgMoveUv[type, i, 4];
                    break;
                } 
            }
        }
        else if (funType == FUN_TYPE_ANIMATION)
        {
            // Frame 0 uses row 0 directly as a full rectangle.
            uvPositionX = imgMoveUv[type, index, 0];
            uvPositionY = imgMoveUv[type, index, 1];
            uvPositionZ = imgMoveUv[type, index, 2];
            uvPositionW = imgMoveUv[type, index, 3];
            imgIndex = imgMoveUv[type, index, 4];
        }
        else
        {
            // Images, buttons and checkboxes use index as the state row of imgUv, so it must be 0,
            // 1 or 2 here.
            uvPositionX = imgUv[type, index, 0];
            uvPositionY = imgUv[type, index, 1];
            uvPositionZ = imgUv[type, index, 2];
            uvPositionW = imgUv[type, index, 3];
            imgIndex = imgUv[type, index, 4];
        }
        // The material changes only when the index differs, and the renderer is given an array
        // holding just that one material.
        if (nowTextureIndex != imgIndex)
        {
            nowTextureIndex = (int)imgIndex;
            GetComponent<Renderer>().sharedMaterials = new Material[] {
                myMaters[nowTextureIndex]
            };
        }
        // Alternating buffers means the mesh assigned below is never the one the filter already
        // holds.
        isWitch = !isWitch;

        Mesh ms = isWitch ? mesh1 : mesh2;
		// With xScaleFloat f and isBack false, the left u is Z - (Z - X) * f and the right u is Z,
		// keeping the right-hand fraction f. With isBack true, the left u is X and the right u is
		// Z - (Z - X) * (1 - f), keeping the left-hand part. For X 100, Z 300 and f 0.5, front
		// keeps 200 to 300 and back keeps 100 to 200. v flips pixel rows counted from the top, so
		// Y 0 maps to v 1.
		vertices0.Set(((uvPositionZ - (uvPositionZ - uvPositionX) * (isBack ? 1 : xScaleFloat)) / 2048f), ((2048 - uvPositionW) / 2048f)); 	
		vertices1.Set(((uvPositionZ - (uvPositionZ - uvPositionX) * (isBack ? 1 : xScaleFloat)) / 2048f), ((2048 - uvPositionY) / 2048f)); 	
		vertices2.Set(((uvPositionZ - (uvPositionZ - uvPositionX) * (isBack ? 1 - xScaleFloat : 0)) / 2048f), ((2048 - uvPositionW) / 2048f)); 	
		vertices3.Set(((uvPositionZ - (uvPositionZ - uvPositionX) * (isBack ? 1 - xScaleFloat : 0)) / 2048f), ((2048 - uvPositionY) / 2048f)); 

        // Mesh.uv returns a copy, so the edited array is assigned back afterwards. Only slots 6,
        // 7, 10 and 11 are rewritten, so the mesh needs at least 12 UVs; the other slots keep
        // their copied values.
        Vector2[] us = ms.uv;
		// isFaceLeft swaps the left and right u values, which mirrors the picture without touching
		// the transform.
		us [6] = isFaceLeft ? vertices1 : vertices3;
        us [7] = isFaceLeft ? vertices3 : vertices1;
		us [10] = isFaceLeft ? vertices0 : vertices2;
        us [11] = isFaceLeft ? vertices2 : vertices0;
        ms.uv = us;

        nowMf.mesh = ms;

    }
    /// <summary>
    /// Hides the object by parking it at world x -50 rather than deactivating it, and shows it
    /// again at oldPositionX, which setType records; before any setType call that value is 1.
    /// </summary>
    public void SetVisible(bool isVisible)
    {
        if (isVisible)
        {
            transform.position = new Vector3(oldPositionX, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(-50, transform.position.y, transform.position.z);
        }
    }

    /// <summary>
    /// Applies a scale given in world terms by dividing by the parent's scale, so the parent must
    /// exist and have non-zero X and Y scale. Depth is written in local space.
    /// </summary>
    public void backToOldScale(float scaleX, float scaleY, float localPositionZ) {
        transform.localScale = new Vector3(scaleX / transform.parent.localScale.x, scaleY / transform.parent.localScale.y, transform.localScale.z);
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, localPositionZ);
    }
}
