// Stand-ins for outside types that Form1 only declares fields of: MRG's LoadingCircle and the
// Exchange Web Services client, neither served by any registry here.
namespace MRG.Controls.UI
{
    public class LoadingCircle : System.Windows.Forms.Control
    {
    }
}

namespace Microsoft.Exchange.WebServices.Data
{
    public class ExchangeService
    {
    }
}
