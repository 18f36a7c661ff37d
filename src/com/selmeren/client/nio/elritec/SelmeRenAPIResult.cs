using System.Collections.Generic;

namespace com.selmeren.client.nio.elritec
{
    /// <summary>
    /// Exactly one of data or fail is set by SelmeRenAPI; rawResult holds the body text or the
    /// transport error.
    /// </summary>
    public struct SelmeRenAPIResult
	{
		public string rawResult;
		public Dictionary<string, object> data;
		public Dictionary<string, object> fail;

        public SelmeRenAPIResult(string rawResult, Dictionary<string, object> data, Dictionary<string, object> fail)
		{
			this.rawResult = rawResult;
			this.data = data;
			this.fail = fail;
		}
	}
}
