/*
 * Callbacks for when an event's date, amount or another field changes.
 */
namespace CashFlowPlanner.Model
{
    public interface ICFEventListener
    {
        void OnEventDateChanged(CFEventData i_event);
        void OnEventAmountChanged(CFEventData i_event);
        void OnOtherFieldChanged(CFEventData i_event);
    }
}
