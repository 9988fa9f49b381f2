/*
 * Contract for the main window: bind and unbind the plan, update the title and balance, register
 * UI settings, and expose the dialog manager.
 */
using CashFlowPlanner.Model;
using CashFlowPlanner.App;
using JaldeTec.Utils;

namespace JaldeTec.Forms
{
	public interface IMainForm
	{
		void BindThePlanToTheForm();
		void UnbindThePlan();
		void SetTitle(string title);
        void UpdateCurrentBalance();
        void AfterSavingPlan();
        void RegisterUISettings(UISettings UISettings);
		IEditFormsMgr EditFormsMgr { get; }
        void GetAppURLs(out string PAD_URL, out string Download_URL);
    }
}
