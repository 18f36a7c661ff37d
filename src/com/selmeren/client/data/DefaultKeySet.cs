namespace com.selmeren.client.data {
    public partial class DefaultKeySet {
        /// <summary>
        /// Declared explicitly so a public parameterless constructor always exists.
        /// </summary>
        public DefaultKeySet() {
        }
    }
}
