/*
 * Outcome of an update: Cancelled, Error or Succeeded.
 */
namespace ASPhere
{
    public enum UpdateCompletedState
    {
        Cancelled, Error, Succeeded
    }
}
