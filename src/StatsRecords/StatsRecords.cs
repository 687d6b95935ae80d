/*
 * Defines two lazily created singletons over SaveIntProperty: the number of completed runs and the
 * lifetime star count. Each is bound to its own save key with a default of 0. Private constructors
 * make getInstance the only way in; it builds the object on the first call and returns that same
 * object afterwards.
 */
using UnityEngine;

namespace StatsRecords
{
    public class AllTimeRunsComplete : SaveIntProperty
    {
        private AllTimeRunsComplete() : base()
        {
            initialize("StatsRecordNumberOfRuns", 0);
        }

        private static AllTimeRunsComplete instance = null;

        public static AllTimeRunsComplete getInstance()
        {
            if (instance == null)
            {
                instance = new AllTimeRunsComplete();
            }
            return instance;
        }
    }

    public class AllTimeStars : SaveIntProperty
    {
        private AllTimeStars()
            : base()
        {
            initialize("StatsRecordStars", 0);
        }

        private static AllTimeStars instance = null;

        public static AllTimeStars getInstance()
        {
            if (instance == null)
            {
                instance = new AllTimeStars();
            }
            return instance;
        }
    }
}
