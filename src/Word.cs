/*
 * Static tables of the game's fixed Chinese text, grouped into public string arrays that callers
 * read by index; nothing here checks indices, so callers must stay within each array's length.
 */
using UnityEngine;

public  class Word{
	/// <summary>
	/// Seven entries, matching the seven in PET_SKILL_DESCRIBE, so one index can address a
	/// character's description and its skill.
	/// </summary>
	public static string[] PET_DESCRIBE = new string[] {"在现实生活中娇生惯养，任性无理。因为古树先知的预言而来到了仙境世界","人小鬼大，古灵精怪，虽然喜欢作弄人但心地善良。总爱惹出一些让人啼笑皆非的麻烦",
             "喜欢拿着火腿当做武器，饿了时还会吃上两口。性格爱憎分明，不喜拐弯抹角，说话从不经过大脑思考",
            "喜欢吃冰激凌，可以将冰激凌的冰之力储存在身体内，必要时对敌人发起寒冰攻击。性格温和，乐于助人，很受仙境动物们欢迎", 
            "仙境森林的守护者，做事严谨认真，待人亲和，爱好和平但不畏战争，是仙境战士的队长，以保护仙境作为自身的使命", 
            "性格孤傲的他不喜欢多说话，但却是仙境战士中真正的战斗核心。冷漠的外表下隐藏着一颗炙热的心",
            "呆萌的外表下隐藏着巨大的战斗力，喜欢拿竹子敲人。除却不稳定的暴力因素的话是一个不择不扣的乖宝宝"};

    public static string[] PET_SKILL_DESCRIBE = new string[] { "召唤神圣之光沐浴所有队员恢复血量", "能量状蝴蝶飞出对单个敌人造成大量伤害", "火腿从天而降对敌人全体造成大量伤害",
                                                             "召唤一个巨大冰凌对地方单体造成大量伤害", "积聚充满生机的自然之力为所有队员恢复血量", "向所有敌人喷吐火焰，造成巨量的伤害",
                                                            "五行八卦，太极奥义。对单个敌人造成巨量伤害"};

    /// <summary>
    /// Four story lines, meant to be shown in array order.
    /// </summary>
    public static string[] PET_FIRST_LEVEL_WORD = new string[] { "一个普通城市中的普通小女孩因为父母不买新玩具而大哭不止", "与此同时，仙境的欢乐之泉被邪恶巨龙所封印，仙境战士们勇斗邪龙。",
                                                                 "古树先知预言“有一位心地善良，纯真无邪的女孩会帮助我们夺回欢乐之泉。", "于是我们的爱莉丝在紫梦蝶的指引下，开始了她的仙境之旅·····" };

    /// <summary>
    /// Six titles pair by index with the six HELP_WORD bodies; embedded \r\n breaks set the
    /// on-screen line layout, and index 3 holds two headings.
    /// </summary>
    public static string[] HELP_WORD_TITLE = new string[] { "攻击：", "恢复：", "连击：", "技能：\r\n升级：", "特殊\r\n宝珠：", "道具：" };
    public static string[] HELP_WORD = new string[] { "每个宠物对应一种颜色的宝珠,点击对应颜色\r\n的宝珠宠物进行一次攻击,宝珠消除越多宠物\r\n伤害越高", "点击心形宝珠可以恢复血量,恢复的血量和宠\r\n物属性相关.", "点击消除后重新组合成横,竖3个以上连击,连\r\n击数越高宠物造成的伤害加成越高。", "宠物进行5次攻击后,点击宠物即可释放技能\r\n宠物等级提升可以增加宠物属性,技能提升可\r\n以让技能更加强大", "点击特殊宝珠会有不同的增益效果", "使用道具能够让你有更好的战斗表现" };

    /// <summary>
    /// Index 2 is the disclaimer body, whose leading spaces and \r\n breaks shape its layout.
    /// </summary>
    public static string[] UI_WORD = new string[] { "超值尊享" ,"免责声明" , "       本游戏版权归星河工作室\r\n所有，游戏中的文字、图片等\r\n内容均为游戏版权所有者的个\r\n人态度或立场，云帆公司对此\r\n不承担任何法律责任。"};

}
