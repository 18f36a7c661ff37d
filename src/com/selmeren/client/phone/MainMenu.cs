/*
 * Drives a single shared popup menu with two forms: a room-list form and an in-game form. It
 * offers sound and haptic toggles and actions for feedback, friends, logout and leaving a room.
 * Callers reach it through Instance, then call ShowMainMenu or ShowRoomListMenu. Show sets up the
 * view for the chosen form, syncs the sound and haptic controls with current settings, and passes
 * the view to Env.ShowDialog. Most view access goes through View, which rebuilds a destroyed view
 * and its Escape bindings.
 */
using com.selmeren.client.gui.unity;
using UnityEngine;
using com.selmeren.client;
using com.selmeren.client.phone;
using com.selmeren.client.data;
using com.selmeren.client.phone.view;
using com.selmeren.util;
using com.selmeren.client.data.tracking;
using com.selmeren.client.content;

namespace com.selmeren.client.phone
{
	public class MainMenu :  Presenter< MainMenuView >
	{

		
		/// <summary>
		/// Filled by Instance on first access; every later access returns the same presenter.
		/// </summary>
		static MainMenu instance = null;
		/// <summary>
		/// Starts true and is read only while building the in-game form, so LeaveRoomButtonActive
		/// must run before ShowMainMenu to take effect.
		/// </summary>
		private bool leaveRoomActive;
		private bool globalHapticEnable;
		
		MainMenu()
		{
			view = MainMenuView.Create(this);
			
			this.leaveRoomActive = true;
			this.globalHapticEnable = false;
			
			// Read once at construction; while false, initHaptic does nothing, and the value is
			// passed to both menu forms.
			this.globalHapticEnable = Env.GetBoolean(DefaultKeySet.HAPTIC_ENABLE, false);
			
			//back键返回roomlist
			KeyBinder.AddHotKeyToButton(view.returnToRoomlistBtn,KeyCode.Escape,false,KeyBinder.ExecuteSetting.immediately);
			//back键返回game
			KeyBinder.AddHotKeyToButton(view.returnToGameBtn,KeyCode.Escape,false,KeyBinder.ExecuteSetting.immediately);
			

		}
		
		
		public static MainMenu Instance
		{
			get { return instance ?? (instance = new MainMenu()); }
		}

		
		public void updateRequestNotifier(int numOfRequests) {
			
			
			View.setReceiveFriendRequests (numOfRequests);
			
		}
		
		
		public void initSound() {
			
			
			
			View.setSound (Env.GetAudioSystem ().IsSoundOn ());
			
		}
		
		
		public void setSound() {
			
			// Holds the current state, which the next lines invert. For example, sound on gives a
			// master volume of 0 and the view shows sound off.
			bool enable = Env.GetAudioSystem ().IsSoundOn ();

			Env.GetAudioSystem().VolumeMaster = enable? 0 : 1;

			View.setSound (!enable);
			
			
			//Tablet Portrait
			if (Env.LayoutType == LayoutType.TABLET_PORTRAIT){
					
				// In tablet portrait the content pane has its own sound control, which is kept in
				// step with the menu.
				ContentPaneTablet portPane = Env.GetClient ().GetContentPane<ContentPaneTablet>();
			
				portPane.InitSound(!enable);
				
			}

			
		}
		
		
		public void initHaptic() {
			
			if (this.globalHapticEnable) {

                // Reads the stored user preference, defaulting to off, and applies it to both
                // TouchSense and the view.
                bool userHapticState = Env.GetBoolean(DefaultKeySet.USER_CFG_HAPTIC_ENABLE, false);

                TouchSense.instance.hapticsEnabled = userHapticState;

                View.setHaptic (userHapticState);
			
			}
			
		}
		
		
		public void setHaptic() {
			
			// The view's control is taken as the current state; its inverse is saved as the user
			// setting, applied to TouchSense and shown, so each call flips haptics.
			bool enable = View.getHapticStatus() ;
			Env.SetUserValue (DefaultKeySet.USER_CFG_HAPTIC_ENABLE, !enable);
			
			TouchSense.instance.hapticsEnabled = !enable;
			
			View.setHaptic (!enable);
			
		}
		
		
		//Send Feedback action in popup menu
		public  void FeedbackAction()
		{
			string emailSubject = "["+Env.GetString(DefaultKeySet.LB_GAME_NAME)+"] - [22.3.8-Build20161220-5967a] - [" + Env.GetMe().Name + "]" ;

			EtceteraAndroid.showEmailComposer("support.android@games.example", emailSubject, string.Empty, true);


			
		}
		
		//Friends action in popup menu
		public void FriendsAction()
		{
			Env.GetClient().GetContentPane<ContentPanePhone>().ShowFriendsList();
		}
		
		//Logout action in popup menu
		public void LogoutAction()
		{
			Env.GetClient().LogoutAction();
			Hide ();
			
		}
		
		//Leave room action in popup menu
		public void LeaveRoomAction()
		{
			Tracker.buttonPressed(TrackingButton.BUTTON_ROOMSTOP);
			Env.GetClient().contentPane.ShowLandingScreen();
			//stop playing sound when return to roomlist
			TouchSense.instance.stopPlayingBuiltinEffect();
			Hide ();
			
		}
		
		
		public void ShowMainMenu() {
			Show (false);
		}
		
		public void ShowRoomListMenu() {
			Show (true);
		}
		//Showing the room list menu
		void Show(bool roomListMode)
		{
			
			if (roomListMode)
			{
				createRoomListMenu();
			}
			
			else
			{
				createInGameMenu();
				
				
			}
			
			//初始化声音选项
			initSound ();
			
			initHaptic ();
			
			// Runs after the form setup and the sound and haptic sync, so the dialog opens showing
			// current values.
			Env.ShowDialog(view);
			
		}
		
		//Create room list menu
		void createRoomListMenu() {

			
			View.setRoomListMenu (this.globalHapticEnable);
			
			View.setTitle(Env.GetString(DefaultKeySet.LB_MENU));
		}
		
		//Create in-game menu
		void createInGameMenu()
		{
			
			if (!this.leaveRoomActive)
			{
				
				
				View.setInGameMenu (false, this.globalHapticEnable);
				
			}
			
			else {
				
				View.setInGameMenu (true, this.globalHapticEnable);
				
			}
			
			View.setTitle(Env.GetString(DefaultKeySet.LB_QUICK_MENU));
		}
		
		
		public void Hide()
		{
			View.Hide();
		}
		
		
		public void LeaveRoomButtonActive(bool show) {
			
			this.leaveRoomActive = show;
		}
		
		

		public override MainMenuView View {
			get { return GetViewSafely(); }
		}
		MainMenuView GetViewSafely()
		{
			// Popups that are destroyed without going through the Presenter's DestoryView method
			// will leave a stale reference to the view
			if (view.IsNullOrDestroyed())
			{
				view = MainMenuView.Create(this);
				
				KeyBinder.AddHotKeyToButton(view.returnToRoomlistBtn,KeyCode.Escape,false,KeyBinder.ExecuteSetting.immediately);
				
				KeyBinder.AddHotKeyToButton(view.returnToGameBtn,KeyCode.Escape,false,KeyBinder.ExecuteSetting.immediately);
				
			}
			return view;
		}
		
	}
}
