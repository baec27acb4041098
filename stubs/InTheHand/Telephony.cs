// Stand-in for InTheHand.WindowsMobile.Telephony.Phone: a call is not dialled but written to the
// outbox (see Outbox.cs) with the number as recipient.
namespace InTheHand.WindowsMobile.Telephony
{
    public class Phone
    {
        public void Talk(string number)
        {
            Outbox.Write("call", null, number, null, null, null);
        }
    }
}
