using System;


namespace Nirvana.Core.Caching
{
    /// <summary>
    /// Cache is a generic Nirvana service implementation for the actual caching of information.
    /// Cache is used when clients need to either store or retrieve objects in a cache, whereby objects can expire.
    /// </summary>
    public interface ICache
    {

        /// <summary>
        /// Add/Update an item in the cache.
        /// Suppose you access a credit card number property of a Customer object in your application. 
        /// The object loads the credit card number by reading it from a database and stores it in a property variable. 
        /// If only this object uses the credit card number, the initial load is the only database access required.
        /// </summary>
        object Add(string key, object value, TimeSpan? absoluteExpiration, TimeSpan? slidingExpiration);


        /// <summary>
        /// Add/Update an item in the cache.
        /// </summary>
        object Add(string key, object value);

        /// <summary>
        /// Retrieve an item from the cache.
        /// </summary>
        object Get(string key);

        /// <summary>
        /// Add/Update an item in the cache.
        /// </summary>
        /// <param name="func">This delegate is used to fetch the value for storing in cache in case it is requested but it's not in cache. For example the delegate {<code>() => system.ReadParameter(key)</code> } could be used to retrieve a value from the data base.</param>
        T Get<T>(string key, Func<T> func);

    }
}
