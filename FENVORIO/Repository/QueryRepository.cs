/*
 * Writes a list of doubles to secure storage under a key without awaiting the write.
 */
namespace FENVORIO.Repository
{
    using System.Collections.Generic;

    using FENVORIO.Helper;

    public static class QueryRepository
    {
        public static void saveLocationValue(string key, List<double> value) => _ = Functions.StoreValueInSecureStorage(key, value);
    }
}
