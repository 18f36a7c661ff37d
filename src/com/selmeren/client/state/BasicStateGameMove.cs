/*
 * Switches between states 6 and 7 as turns pass: id 141 sets state 7 and hands the move to
 * oppMakeMove, while id 143 sets state 6, calls youMakeMove and plays the turn sound. Both
 * overloads treat these two ids the same way and pass anything else to base.processMessage.
 */
using com.selmeren.client.nio;
using com.selmeren.client.data;
using com.selmeren.nio;

namespace  com.selmeren.client.state{
	
	public class BasicStateGameMove : State
	{
		public BasicStateGameMove() : base(new BasicStateGameCommon()){}
		
		public BasicStateGameMove(BasicStateGameCommon state) : base(state){}
		
		public override void processMessage(Msg m){
			switch(m.getId()){
				case 141:
					setState(7);
					listener.oppMakeMove(m);
					break;
				
				case 143:
					setState(6);
					listener.youMakeMove(m);
					Env.GetAudioSystem().play(DefaultKeySet.SF_YOUR_TURN_SOUND);
					break;
				
				default:
					base.processMessage(m);
					break;
			}
		}
		
		public override void processMessage(Message m){
			switch(m.getId()){
				case 141:
					setState(7);
					listener.oppMakeMove(m);
					break;
					
				case 143:
					setState(6);
					listener.youMakeMove(m);
					Env.GetAudioSystem().play(DefaultKeySet.SF_YOUR_TURN_SOUND);
					break;
					
				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
