/*
 * Runs a list of stored web form steps, by cache ID, one after another in a single browser, and
 * reports whether all of them succeeded. Each step is cloned from the WebForm cache and driven by
 * a WebFormRunner held in currentRunner, which Stop uses to end it.
 */
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	public class StepForm:Locatable
	{
		private List<string> steps;
		private WebFormRunner currentRunner;
		private bool isStop = false;
		public List<string> Steps {
			get { return steps; }
			set { steps = value; }
		}
		
		public StepForm()
		{
			Steps = new List<string>();
		}
		
        /// <summary>
        /// Ends the step running at that moment, and no later step starts.
        /// </summary>
        public  void Stop()
        {
        	isStop = true;
        	if (currentRunner != null) {
        		currentRunner.Finished = true;
        	}
        }
        
		public bool Run(WebFormData data,WebBrowser browser,int timeout)
		{
			if (browser == null) {
				return false;
			}
			// Clears an earlier Stop request so it doesn't cancel this run.
			isStop = false;
			foreach (string id in Steps) {
				if (isStop) {
					currentRunner = null;
					return false;
				}
				WebForm step = CacheManager<WebForm>.Instance.GetItem(id);
				// An ID missing from the cache is skipped rather than failing the run.
				if (step != null) {
					step = step.Clone() as WebForm;
					currentRunner = new WebFormRunner(step,data,browser);
					currentRunner.Run(timeout, true);
					if (!currentRunner.Successed) {
						currentRunner = null;
						return false;
					}
				}
			}
			currentRunner = null;
			return true;
		}
	}
}
