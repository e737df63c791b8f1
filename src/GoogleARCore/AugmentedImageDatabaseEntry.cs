namespace GoogleARCore
{
    /// <summary>
    /// An entry in an augmented image database.
    /// </summary>
    [System.Serializable]
    public struct AugmentedImageDatabaseEntry
    {
        /// <summary>
        /// Marked Serializable, so Unity stores these public fields with the object that holds
        /// them.
        /// </summary>
        public string Name;
        public float Width;
        public string Quality;
        public string TextureGUID;
    }
}
