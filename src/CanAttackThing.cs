/*
 * Base component for units that attack or can be attacked: integer codes for enemy and attack
 * types, plus virtual properties and methods for subclasses to override. In this base, the
 * auto-properties simply store their values, the void methods do nothing and every bool method
 * returns false.
 */
using UnityEngine;

public class CanAttackThing : MonoBehaviour {
	public const int ENEMY_TYPE_MONSTER = 0;//怪,默认值
	public const int ENEMY_TYPE_TOWER = 1;//塔
	/// <summary>
	/// Attack-type codes run from 11 to 14, apart from the enemy-type codes 0 and 1.
	/// </summary>
	public const int TD_ATTACK_TYPE_BOW = 11;//射箭
	public const int TD_ATTACK_TYPE_MISSILE = 12;//投掷
	public const int TD_ATTACK_TYPE_EFFECT = 13;//光环
	public const int TD_ATTACK_TYPE_DEFENCE = 14;//冲击

	//基本属性

	public virtual int skillType{ get; set;}//技能类型

	public virtual int witchCamp{ get; set;}//阵营
	public virtual int enemyType{ get; set;}//敌人类型
	public virtual int level{ get; set;}//等级,升级后改变数值
	public virtual int type{ get; set;}//类型，种族等等，根据自己的设计
	public virtual int attackType{ get; set;}//攻击种类，远程近战等等，根据攻击种类触发不同特效
	public virtual float centerOffset_X{ get; set;}//中心坐标偏移量，默认模型中心在地面
	public virtual float centerOffset_Y{ get; set;}//越大越看不见
	public virtual CanAttackThing tagetMonster{ get; set;}
	
	//伤害,但传入的值0-1,伤害类型，优先级，额外数据比如adk术等等根据情况加
	public virtual bool Attack(int blood,int attackType,int enemyType,CanAttackThing cat,float someData){return false;}

	/// <summary>
	/// Does nothing here and does not set tagetMonster, so targets are recorded only by a subclass
	/// override.
	/// </summary>
	virtual public void addTargetMonster(CanAttackThing targetMonster){}
	
	virtual public void AddState(int state){}//传入状态
	virtual public void clearState(){}//清空状态
	
	/// <summary>
	/// All three checks return false here, so a plain CanAttackThing never reports itself as dead.
	/// </summary>
	virtual public bool isAllBlood(){return false;}//判断怪身上是否挂着等待伤害
	virtual public bool isDead(){return false;}//给怪用，判断是否死亡，当是怪传入是true
	virtual public bool isNotLive(){return false;}//给怪用，判断是否死亡，当是怪传入是true
}
