using System;

namespace CalroZa.Common.TimeBasedLifeSystem.DataPersistance
{
    /// <summary>
    /// This class is used to handle access to the persistence layer for the LivesManager.
    /// </summary>
    public interface ILivesManagerDataRepository
    {
        LivesManagerData Retrieve(string id);

        void Save(string id, LivesManagerData data);

        void Reset(string id);
    }

    /// <summary>
    /// This structure is used to hold the persistence data for the LivesManager grouped.
    /// </summary>
    public struct LivesManagerData
    {
        /// <summary>
        /// Both counts are null in a default instance, so a record can carry no count. The DateTime
        /// fields default to DateTime.MinValue.
        /// </summary>
        public Nullable <int> MaxLives;
        public Nullable <int> Lives;
        public DateTime RecoveryStartTime;
        public DateTime InfiniteLivesStartTime;
        /// <summary>
        /// Zero in a default instance.
        /// </summary>
        public int InfiniteLivesMinutes;
    }
}
