public class FinisherController : Singleton<FinisherController>
{
	public bool isDoingFinisherSequence;
}
