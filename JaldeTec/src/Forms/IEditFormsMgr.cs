/*
 * Contract for opening add and edit dialogs for events, recurrent items and balance adjustments,
 * where each call returns a bool to its caller.
 */
using System.Windows.Forms;

using CashFlowPlanner.Model;

namespace JaldeTec.Forms
{
	public interface IEditFormsMgr
	{
        bool CallAddAdjustBalanceDialog();
        bool CallEditAdjustBalanceDialog(CFBalanceAdjuster i_Event);
        
        bool CallAddEventDialog(CFEvent eventToCopy = null);
        bool CallEditEventDialog(CFEvent i_event);
        
        bool CallAddRecurrentDialog(EventForm initialEventForm = null);
        bool CallEditRecurrentDialog(CFRecurrent i_recurrent);
    }
}
