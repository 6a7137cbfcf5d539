/*
 * Wraps a Rollout so the Settings screen reads and writes the rollout through one property, and
 * each set is saved to the database by Rollout.
 */
using PracticeTree.Measurements;
using Android.Content;

namespace PracticeTree.ViewController
{
	public class SettingsViewController
	{	
		Rollout _rollout;
		
		public string RolloutSetting
		{
			get
			{
				return _rollout.Current;
			}
			set
			{
				_rollout.Current = value;
			}
		}
		
		public SettingsViewController(Context parent)
		{
			_rollout = new Rollout(parent);
		}
		
	}
}
