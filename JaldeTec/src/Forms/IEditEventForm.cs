/*
 * Contracts for forms that place themselves inside a parent control, and for event-editing forms
 * that expose their event data.
 */
using CashFlowPlanner.Model;

namespace JaldeTec.Forms
{
    public interface IContentForm
    {
        void DisplayOn(System.Windows.Forms.Control i_ParentControl);
    }

	public interface IEditEventForm : IContentForm
	{
		CFEventData EventData { get; set; }
		bool CanChangeAccount { get; }
	}
}
