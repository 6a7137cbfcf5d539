/*
 * Simulates a two-lane drag-race starting tree and measures the user's reaction time. The Go
 * button drives both lanes in lockstep from Clear to Prestaged to Staged. The Staged step starts
 * one 500 ms timer per lane. Each timer runs on a pool thread, delays its lane by the dial-in gap
 * plus a shared random amount, then steps through three yellows to green via RunOnUiThread. Each
 * lane's state field records which bulb is lit. A stopwatch starts when the user's lane shows its
 * third yellow. The next press computes the reaction time, lights red on a foul or early press,
 * and adds valid times to a running average.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace PracticeTree
{	
	[Activity (Label = "Practice Tree", Icon="@drawable/dtdbl", Theme="@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : Activity{
		
		/// <summary>
		/// Button presses set both fields together up to Staged. After that, each lane's timer
		/// advances only its own field, through SetBulbsLeft or SetBulbsRight.
		/// </summary>
		private TreeStates _currentLeftState;
		private TreeStates _currentRightState;
		private Measurements.Rollout _rollout;
		/// <summary>
		/// One random delay of 350 to 699 ms is drawn per run and used by both lanes, so the lanes
		/// start apart only by the dial-in gap.
		/// </summary>
		private int randAmt;
		private Button btnGo;
		private Button btnReset;
		private ImageView imageMasthead;
		private TextView pres1_l1;
		private TextView pres1_l2;
		private TextView pres2_l1;
		private TextView pres2_l2;
		private TextView s1_l1;
		private TextView s2_l1;
		private TextView s2_l2;
		private TextView s1_l2;
		private TextView y1_l1;
		private TextView y1_l2;
		private TextView y2_l1;
		private TextView y2_l2;
		private TextView y3_l1;
		private TextView y3_l2;
		private TextView g1;
		private TextView g2;
		private TextView r1;
		private TextView r2;
		private TextView lblReaction;
		private TextView txtAvg;
		private TextView lblClickhere;
		private TextView txtLane1;
		private TextView txtLane2;
		private ImageView twit;
		private ImageView fb;
		private ImageView yt;
		private System.Timers.Timer _tLeft;
		private System.Timers.Timer _tRight;
		/// <summary>
		/// Count timer ticks per lane. The fifth tick, seen when the count is 4, tears the timer
		/// down.
		/// </summary>
		private int _cntLeft;
		private int _cntRight;
		/// <summary>
		/// Starts unsignalled. The right lane sets it once it reaches its staged step, and the left
		/// lane waits on it so that both delays start together.
		/// </summary>
		private ManualResetEvent _treeSignalRight = new ManualResetEvent(false);
		private Stopwatch stopWatch = new Stopwatch();
		private Random _rand = new Random();
		/// <summary>
		/// Holds every valid reaction time since the window last gained focus. UpdateAverage reads
		/// all of it.
		/// </summary>
		private Queue<double> _recentRTs = new Queue<double>();
		/// <summary>
		/// Dial-ins in seconds, used when no "lane" extra arrives. The lane with the smaller
		/// dial-in is held back by the difference.
		/// </summary>
		private double left_dial = 11;
		private double right_dial = 12;
		private string user_lane = "left";
		
		/// <summary>
		/// Engaged_1 to Engaged_3 mean that yellow one, two or three is lit, and Completed means
		/// green is lit.
		/// </summary>
		private enum TreeStates
		{
			Clear,
			Prestaged,
			Staged,
			Engaged_1,
			Engaged_2,
			Engaged_3,
			Completed
		}
		
		protected override void OnCreate (Bundle bundle)
		{			
			base.OnCreate (bundle);
						
			SetContentView(Resource.Layout.Main);	
			
			_rollout = new Measurements.Rollout(this);
						
			//////alot controls
			btnGo = FindViewById<Button>(Resource.Id.presStageGo);
			btnReset = FindViewById<Button>(Resource.Id.btnReset);
			
			pres1_l1 = FindViewById<TextView>(Resource.Id.pres1_l1);
			pres2_l1 = FindViewById<TextView>(Resource.Id.pres2_l1);
			pres2_l2 = FindViewById<TextView>(Resource.Id.pres2_l2);
			pres1_l2 = FindViewById<TextView>(Resource.Id.pres1_l2);
			
			s1_l1 = FindViewById<TextView>(Resource.Id.s1_l1);
			s2_l1 = FindViewById<TextView>(Resource.Id.s2_l1);
			s2_l2 = FindViewById<TextView>(Resource.Id.s2_l2);
			s1_l2 = FindViewById<TextView>(Resource.Id.s1_l2);
			
			y1_l1 = FindViewById<TextView>(Resource.Id.y1_l1);
			y1_l2 = FindViewById<TextView>(Resource.Id.y1_l2);
			y2_l1 = FindViewById<TextView>(Resource.Id.y2_l1);
			y2_l2 = FindViewById<TextView>(Resource.Id.y2_l2);
			y3_l1 = FindViewById<TextView>(Resource.Id.y3_l1);
			y3_l2 = FindViewById<TextView>(Resource.Id.y3_l2);

			g1 = FindViewById<TextView>(Resource.Id.g1);
			g2 = FindViewById<TextView>(Resource.Id.g2);
			
			r1 = FindViewById<TextView>(Resource.Id.r1);
			r2 = FindViewById<TextView>(Resource.Id.r2);
			
			imageMasthead = FindViewById<ImageView>(Resource.Id.imageMasthead);				
			lblReaction = FindViewById<TextView>(Resource.Id.lblReaction);
			txtAvg = FindViewById<TextView>(Resource.Id.txtAvg);
			txtLane1 = FindViewById<TextView>(Resource.Id.txtLane1);
			txtLane2 = FindViewById<TextView>(Resource.Id.txtLane2);
			lblClickhere = FindViewById<TextView>(Resource.Id.lblClickhere);

			twit = FindViewById<ImageView>(Resource.Id.imgTwitter);
			fb = FindViewById<ImageView>(Resource.Id.imgFacebook);			
			yt = FindViewById<ImageView>(Resource.Id.imgYoutube);			
			
			//alot events
			if (btnGo != null) {				
				btnGo.Click+= new EventHandler(btnGo_Click);
				btnGo.Touch+= new EventHandler<View.TouchEventArgs>(btnGo_Touch);
				btnGo.LongClick+= new EventHandler<View.LongClickEventArgs>(btnGo_LongClick);
			}
           
			if (lblClickhere != null) {
				lblClickhere.Click += new EventHandler(lblClickhere_Click);
		    }
			
			if (btnReset != null) {
				btnReset.Click+= new EventHandler(btnReset_Click); 
			}
			
			if(twit != null){
				twit.Click += new EventHandler(twit_Click);
			}
			
			if(fb != null){
				fb.Click += new EventHandler(fb_Click);
			}
			
			if(yt != null){
				yt.Click += new EventHandler(yt_Click);
			}			
			
			if(imageMasthead != null){
				imageMasthead.Click += new EventHandler(imageMasthead_Click);
			}
			
			Intent intent = this.Intent;							
			// The lane extra is 1 for the left lane and anything else for the right lane. When a
			// dial-in extra is missing or unparsable, TryParse leaves that dial at 0.
			if(intent.HasExtra("lane")){						
				user_lane = (intent.GetIntExtra("lane", 1).Equals(1)) ? "left" : "right";						
				double.TryParse(intent.GetStringExtra("dialin1"), out left_dial);
				double.TryParse(intent.GetStringExtra("dialin2"), out right_dial);
				if(user_lane.Equals("left")){
					//we are in lane 1
					txtLane1.Text = "You";
					txtLane2.Text = "Opp";
				}else{
					txtLane2.Text = "You";
					txtLane1.Text = "Opp";
				}				
			}
		}	
			
		private void lblClickhere_Click(object sender, EventArgs e){	
			var uri = Android.Net.Uri.Parse ("http://www.strip-times.example/articles/android/practice-tree.php");
			var intent = new Intent (Intent.ActionView, uri);
			StartActivity (intent);
		}
		
		private void imageMasthead_Click(object sender, EventArgs e){
			var uri = Android.Net.Uri.Parse ("http://www.strip-times.example");
			var intent = new Intent (Intent.ActionView, uri);
			StartActivity (intent);
		}

		private void yt_Click(object sender, EventArgs e){
			var uri = Android.Net.Uri.Parse ("http://www.youtube.com/user/example-channel");
			var intent = new Intent (Intent.ActionView, uri);
			StartActivity (intent);
		}

		private void fb_Click(object sender, EventArgs e){
			var uri = Android.Net.Uri.Parse ("http://www.facebook.com/example-page");
			var intent = new Intent (Intent.ActionView, uri);
			StartActivity (intent);
		}
		
		private void twit_Click(object sender, EventArgs e){
			var uri = Android.Net.Uri.Parse ("http://twitter.com/example-account");
			var intent = new Intent (Intent.ActionView, uri);
			StartActivity (intent);
		}
		
		void btnGo_LongClick (object sender, View.LongClickEventArgs e)
		{
			// Consumes long presses so holding the button triggers nothing extra.
			e.Handled = true;
		}

		/// <summary>
		/// Runs the Go logic when the finger lifts, so a launch is timed at release. Marking the
		/// event handled stops the view's own click processing, so one tap advances the state once.
		/// </summary>
		void btnGo_Touch (object sender, View.TouchEventArgs e)
		{
			if ( e.Event.Action == MotionEventActions.Up)
				btnGo_Click(sender, null);
			e.Handled = true;
		}		
		
		//starts the tree timer		
		void StartTree()
		{
			// Both timers are fresh objects each run, so a timer left from an earlier run can be
			// recognised by comparing it with the sender.
			this._tLeft = new System.Timers.Timer();
			this._cntLeft = 0;
			this._tLeft.Interval = 500;
			this._tLeft.Elapsed += new System.Timers.ElapsedEventHandler(this.tLeft_Elapsed);
			this._tLeft.AutoReset = true;
			
			this._tRight = new System.Timers.Timer();
			this._cntRight = 0;
			this._tRight.Interval = 500;
			this._tRight.Elapsed += new System.Timers.ElapsedEventHandler(this.tRight_Elapsed);
			this._tRight.AutoReset = true;
			this.randAmt = _rand.Next(350, 700);
			this._tLeft.Enabled = true;
			this._tRight.Enabled = true;
		}		
		
		protected override void OnResume()
		{
			base.OnResume ();
			// Builds a new rollout source on every resume, so a launch uses an instance made at
			// the latest resume.
			this._rollout = null;
			this._rollout = new Measurements.Rollout(this);
		}

		/// <summary>
		/// With AutoReset on, each tick advances the left lane one bulb. Tick 1 handles the staged
		/// delay and lights yellow one. Ticks 2 to 4 light yellow two, yellow three and green,
		/// raising the count to 4. Tick 5 stops the timer.
		/// </summary>
		void tLeft_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this._cntLeft == 4){
				//yellow 1 + green lights has been show								
				this._tLeft.Enabled = false;
				this._tLeft.Elapsed -= new System.Timers.ElapsedEventHandler(this.tLeft_Elapsed);
				this._tLeft = null;
				return;
			}
			
			// The timer is disabled while this thread sleeps, so no second tick runs this branch.
			if(this._currentLeftState.Equals(TreeStates.Staged)){
				//left lane staged and right lane hasn't staged				
				this._tLeft.Enabled = false;		
				double val = 0.0;
				// For example, a left dial of 11 and a right dial of 12 give val = 1000, so the
				// left yellows start one second after the right ones.
				if(this.right_dial > this.left_dial){										
					val = (this.right_dial - this.left_dial) * 1000;				
				}
				// Waiting here lines up the left delay with the right lane's start. Reset rearms
				// the event for the next run.
				this._treeSignalRight.WaitOne();				
				this._treeSignalRight.Reset();										
				if(val > 0)
					Thread.Sleep(System.Convert.ToInt32(val));				
				
				Thread.Sleep(this.randAmt);
				if(sender != this._tLeft || !this._currentLeftState.Equals(TreeStates.Staged))
					return;	//launched early or reset while the lane waited
				// The state changes on the UI thread a moment later. The next tick, 500 ms on,
				// normally sees Engaged_1.
				RunOnUiThread(() => SetBulbsLeft(TreeStates.Engaged_1));
				this._tLeft.Enabled = true;
			}else if(this._currentLeftState.Equals(TreeStates.Engaged_1)){		
				RunOnUiThread(() => SetBulbsLeft(TreeStates.Engaged_2));				
			}else if(this._currentLeftState.Equals(TreeStates.Engaged_2)){
				RunOnUiThread(() => SetBulbsLeft(TreeStates.Engaged_3));				
			}else if(this._currentLeftState.Equals(TreeStates.Engaged_3)){
				RunOnUiThread(() => SetBulbsLeft(TreeStates.Completed));				
			}
			// Also runs after the staged branch, so that step counts as the first tick.
			this._cntLeft++;		
			this._tLeft.Enabled = true;
		}

		/// <summary>
		/// Mirrors tLeft_Elapsed for the right lane, except that it signals the left lane instead
		/// of waiting.
		/// </summary>
		void tRight_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this._cntRight == 4){
				//yellow 1 + green lights has been show								
				this._tRight.Enabled = false;
				this._tRight.Elapsed -= new System.Timers.ElapsedEventHandler(this.tRight_Elapsed);
				this._tRight = null;
				return;
			}
			
			if(this._currentRightState.Equals(TreeStates.Staged)){
				//left lane staged and right lane hasn't staged				
				this._tRight.Enabled = false;		
				double val = 0.0;
				// A larger left dial delays the right lane by the gap; for example, 12 versus 11
				// gives 1000 ms.
				if(this.left_dial > this.right_dial){										
					val = (this.left_dial - this.right_dial) * 1000;				
				}
				// Releases the left lane, which may already be waiting. If it is not yet waiting,
				// the event stays set and its WaitOne returns at once.
				this._treeSignalRight.Set();			
				if(val > 0)
					Thread.Sleep(System.Convert.ToInt32(val));				
				
				Thread.Sleep(this.randAmt);
				if(sender != this._tRight || !this._currentRightState.Equals(TreeStates.Staged))
					return;	//launched early or reset while the lane waited
				RunOnUiThread(() => SetBulbsRight(TreeStates.Engaged_1));
				this._tRight.Enabled = true;
			}else if(this._currentRightState.Equals(TreeStates.Engaged_1)){		
				RunOnUiThread(() => SetBulbsRight(TreeStates.Engaged_2));				
			}else if(this._currentRightState.Equals(TreeStates.Engaged_2)){
				RunOnUiThread(() => SetBulbsRight(TreeStates.Engaged_3));				
			}else if(this._currentRightState.Equals(TreeStates.Engaged_3)){
				RunOnUiThread(() => SetBulbsRight(TreeStates.Completed));				
			}
			this._cntRight++;		
			this._tRight.Enabled = true;
		}		
		
		/// <summary>
		/// Runs on the UI thread. Each state turns off the previous yellow before lighting the
		/// next, so at most one yellow per lane is lit.
		/// </summary>
		void SetBulbsLeft(TreeStates newState){
			//yellow one lights if new state is engaged_1
			if(newState == TreeStates.Engaged_1){
				SetY1(true, true);				
			}else if(newState == TreeStates.Engaged_2){								
				SetY1(false, true);				
				SetY2(true, true);
			}else if(newState == TreeStates.Engaged_3){						
				// The stopwatch starts at the user's third yellow. Green follows 500 ms later,
				// which is why the launch code subtracts 0.5 s.
				if(this.user_lane.Equals("left")){
					this.stopWatch.Reset();
					this.stopWatch.Start();
				}
				SetY2(false, true);
				SetY3(true, true);				
			}else if(newState == TreeStates.Completed){
				SetY3(false, true);
				SetG(true, true);
			}		
			this._currentLeftState = newState;
		}
		
		/// <summary>
		/// A lane1 of true means the left lane's bulb views, and false means the right lane's. The
		/// SetG and SetY helpers follow the same rule.
		/// </summary>
		void SetR(bool BulbOn, bool lane1){
			if(lane1){
				if(BulbOn){
					r1.SetBackgroundResource(Resource.Drawable.red_on);
				}else{
					r1.SetBackgroundResource(Resource.Drawable.red_off);
				}			
			}else{
				if(BulbOn){
					r2.SetBackgroundResource(Resource.Drawable.red_on);
				}else{
					r2.SetBackgroundResource(Resource.Drawable.red_off);
				}			
			}
		}
		
		void SetG(bool BulbOn, bool lane1){
			if(lane1){
				if(BulbOn){
					g1.SetBackgroundResource(Resource.Drawable.green_on);
				}else{
					g1.SetBackgroundResource(Resource.Drawable.green_off);
				}			
			}else{
				if(BulbOn){
					g2.SetBackgroundResource(Resource.Drawable.green_on);
				}else{
					g2.SetBackgroundResource(Resource.Drawable.green_off);
				}			
			}
		}
		
		void SetY3(bool BulbOn, bool lane1){
			if(lane1){
				if(BulbOn){
					y3_l1.SetBackgroundResource(Resource.Drawable.yellow_on);
				}else{
					y3_l1.SetBackgroundResource(Resource.Drawable.yellow_off);
				}			
			}else{
				if(BulbOn){
					y3_l2.SetBackgroundResource(Resource.Drawable.yellow_on);
				}else{
					y3_l2.SetBackgroundResource(Resource.Drawable.yellow_off);
				}			
			}
		}
		
		void SetY2(bool BulbOn, bool lane1){
			if(lane1){
				if(BulbOn){
					y2_l1.SetBackgroundResource(Resource.Drawable.yellow_on);
				}else{
					y2_l1.SetBackgroundResource(Resource.Drawable.yellow_off);
				}			
			}else{
				if(BulbOn){
					y2_l2.SetBackgroundResource(Resource.Drawable.yellow_on);
				}else{
					y2_l2.SetBackgroundResource(Resource.Drawable.yellow_off);
				}			
			}
		}
		
		void SetY1(bool BulbOn, bool lane1){
			if(lane1){
				if(BulbOn){
					y1_l1.SetBackgroundResource(Resource.Drawable.yellow_on);
				}else{
					y1_l1.SetBackgroundResource(Resource.Drawable.yellow_off);
				}			
			}else{
				if(BulbOn){
					y1_l2.SetBackgroundResource(Resource.Drawable.yellow_on);
				}else{
					y1_l2.SetBackgroundResource(Resource.Drawable.yellow_off);
				}			
			}
		}
		
		void SetBulbsRight(TreeStates newState){
			//yellow one lights if new state is engaged_1
			if(newState == TreeStates.Engaged_1){
				SetY1(true, false);								
			}else if(newState == TreeStates.Engaged_2){								
				SetY1(false, false);				
				SetY2(true, false);
			}else if(newState == TreeStates.Engaged_3){										
				if(this.user_lane.Equals("right")){
					this.stopWatch.Reset();
					this.stopWatch.Start();
				}
				SetY2(false, false);				
				SetY3(true, false);
			}else if(newState == TreeStates.Completed){
				SetY3(false, false);
				SetG(true, false);
			}		
			this._currentRightState = newState;
		}		
		
		public override void OnWindowFocusChanged (bool hasFocus)
		{
			base.OnWindowFocusChanged (hasFocus);
			// Regaining focus, for example when returning from another screen, clears the average
			// and shows "NA".
			if(hasFocus){
				this._recentRTs.Clear();
				txtAvg.Text = "NA";
			}
		}
		
		/// <summary>
		/// Turns every bulb in both lanes off and clears the last reaction time. It does not touch
		/// states or timers.
		/// </summary>
		void ResetLights(){
			pres1_l1.SetBackgroundResource(Resource.Drawable.stage_off);
			pres2_l1.SetBackgroundResource(Resource.Drawable.stage_off);
			pres2_l2.SetBackgroundResource(Resource.Drawable.stage_off);
			pres1_l2.SetBackgroundResource(Resource.Drawable.stage_off);
			
			s1_l1.SetBackgroundResource(Resource.Drawable.stage_off);
			s2_l1.SetBackgroundResource(Resource.Drawable.stage_off);
			s2_l2.SetBackgroundResource(Resource.Drawable.stage_off);
			s1_l2.SetBackgroundResource(Resource.Drawable.stage_off);
			
			SetY1(false, true);SetY1(false, false);
			SetY2(false, true);SetY2(false, false);
			SetY3(false, true);SetY3(false, false);

			SetG(false, true);SetG(false, false);
			
			SetR(false, true);SetR(false, false);

			lblReaction.Text = "";
		}
		
		/// <summary>
		/// Both states return to Clear, so the next Go press prestages again.
		/// </summary>
		void btnReset_Click(object sender, EventArgs e){	
			ResetLights();
			btnGo.Text = "Prestage";
			
			this._currentLeftState = TreeStates.Clear;
			this._currentRightState = TreeStates.Clear;
			//stop the last tree's timers and stopwatch before the next run
			if(this._tLeft != null)
				this._tLeft.Enabled = false;
			if(this._tRight != null)
				this._tRight.Enabled = false;
			this.stopWatch.Reset();
		}

		/// <summary>
		/// Averages every queued time and shows it to three decimals. An empty queue shows 0.000.
		/// </summary>
		void UpdateAverage()
		{
			double avg = 0.0;
			double total = 0;
			int i = 0;
			foreach (double d in this._recentRTs) {
				i++;					
				total += d;
			}
			if(i > 0){
				avg = total / i;
			}
			txtAvg.Text = avg.ToString("0.000");
		}
		
		private void UpdateUi()
		{
			this.ResetLights();
			this._currentLeftState = TreeStates.Clear;		
			this._currentRightState = TreeStates.Clear;
		}

		/// <summary>
		/// The first two presses are chosen by the left state. The presses after that are chosen by
		/// the button's text, "Launch!" or "Reset".
		/// </summary>
		void btnGo_Click (object sender, EventArgs e)
		{
			//go button clicked		
			if(this._currentLeftState.Equals(TreeStates.Clear)){								
				btnGo.Text = "Stage";				
				
				this._currentLeftState = TreeStates.Prestaged;
				this._currentRightState = TreeStates.Prestaged;					
				pres1_l1.SetBackgroundResource(Resource.Drawable.stage_on);
				pres2_l1.SetBackgroundResource(Resource.Drawable.stage_on);
				pres2_l2.SetBackgroundResource(Resource.Drawable.stage_on);
				pres1_l2.SetBackgroundResource(Resource.Drawable.stage_on);
				return;
			}
			
			// On the UI thread, RunOnUiThread runs each action immediately, so these steps happen
			// in order before this method returns.
			if(this._currentLeftState.Equals(TreeStates.Prestaged)){	
				RunOnUiThread(()=>{
					btnGo.Text = "Launch!";		
				});
				
				this._currentLeftState = TreeStates.Staged;
				this._currentRightState = TreeStates.Staged;
				RunOnUiThread(()=>{
					s1_l1.SetBackgroundResource(Resource.Drawable.stage_on);
				});										
				RunOnUiThread(()=>{
					s2_l1.SetBackgroundResource(Resource.Drawable.stage_on);
				});				
				RunOnUiThread(()=>{
					s2_l2.SetBackgroundResource(Resource.Drawable.stage_on);
				});				
				RunOnUiThread(()=>{
					s1_l2.SetBackgroundResource(Resource.Drawable.stage_on);
				});
				RunOnUiThread(()=>{
					this.StartTree();
				});	
				return;
			}
			
			if(btnGo.Text.Equals("Launch!")){	
				//launch button has been pressed...stop the stopwath
				double rt = 0.000;
				if(this.stopWatch.IsRunning){
					this.stopWatch.Stop();
					// The reaction time is elapsed seconds since yellow three, plus rollout, minus
					// 0.5. For example, 0.520 s elapsed with a rollout of 0 gives 0.020. An
					// unparsable rollout counts as 0.
					rt = this.stopWatch.ElapsedMilliseconds/1000.0;					
					Console.WriteLine(rt.ToString() + " = duration calculated from tick counts / 1000");
					
					double rollout;
					double.TryParse(this._rollout.Current, out rollout);
					rt += rollout;
					rt -= 0.5;
					// A negative time means the launch came before green. That lane's timer stops,
					// so green never lights and red shows instead.
					if(rt < 0){
						//lane player is dsq
						if(this.user_lane.Equals("left")){
							this._tLeft.Enabled = false;
							SetR(true, true);
							SetG(false, true);
						}else{
							this._tRight.Enabled = false;
							SetR(true, false);
							SetG(false, false);
						}
					}
				}else{					
					// A press before the third yellow means the stopwatch never started. This
					// lights red and yellow three and freezes the lane as Completed.
					if(this.user_lane.Equals("left")){
						//we lost!								
						SetR(true, true);						
						SetG(false, true);
						SetY3(true, true);SetY1(false, true);SetY2(false, true);						
						this._tLeft.Enabled = false;						
						this._currentLeftState = TreeStates.Completed;
					} 
					
					if(this.user_lane.Equals("right")){
						//we lost!
						SetY3(true, false);
						SetR(true, false);
						SetG(false, false);
						SetY2(false, false);SetY1(false, false);
						this._tRight.Enabled = false;
						this._currentRightState = TreeStates.Completed;
					}					
					// A fixed -0.500 marks the early press. It is shown but, being negative, never
					// enters the average.
					rt = -0.500;
				}
				btnGo.Text = "Reset";				
				lblReaction.Text = rt.ToString("0.000");	
				
				// Only times of zero or more are averaged, so fouls are left out.
				if(rt >= 0.000)
					this._recentRTs.Enqueue(rt);
				
				if(this._recentRTs.Count > 0){										
					this.UpdateAverage();
				}			
			}else if(btnGo.Text.Equals("Reset")){
				//reset button present...resset app
				this.btnReset_Click(sender, e);
			}	
		}

		public override bool OnCreateOptionsMenu (global::Android.Views.IMenu menu)
		{
			var inflater = new MenuInflater (this);
			inflater.Inflate (Resource.Menu.Main, menu);		
			return true;
		}
		
		/// <summary>
		/// Opens the About, Settings or Feedback screen for the matching menu item. Any other item
		/// falls through to the base handling.
		/// </summary>
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			Intent intent = null;
			switch (item.ItemId){
			case Resource.Id.menu_about:          
				intent = new Intent(this, typeof(About));	
				break;
			case Resource.Id.menu_settings:
				intent = new Intent(this, typeof(Settings));
				break;
			case Resource.Id.menu_feedback:          
				intent = new Intent(this, typeof(Feedback));
				break;
			default:            

				break;
			}
			
			if(intent != null){
				this.StartActivity(intent);
				return true;
			}
			
			return base.OnOptionsItemSelected(item);
		}
	}
}
