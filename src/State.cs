/*
 * A lingering skill state in MainBackground.stateLists: removed with its effect once endTime has
 * passed; createTime is its next tick time.
 */
public class State{
	public float endTime;
	public EffectShow es;
	public float createTime;
}
