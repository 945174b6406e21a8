using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.IO;
using Newtonsoft.Json;

namespace JALDANIA.Mobile.Core
{
    /// <summary>
    /// Jaldania mobile asset consumer.
    /// </summary>
    /// <remarks>
    /// A class that is use to Deserialize Files inside JALDANIA.Mobile.Asset.
    /// </remarks>
    public class JaldaniaMobileAssetConsumer
    {
        /// <summary>
        /// Json/DataContract Serializer Method.
        /// </summary>
        /// <remarks>
        /// This method is a generic method. For it to use any data type please encapsule the method call 
        /// with &lt;&gt;.
        /// </remarks>
        /// <returns>
        /// <code>T</code>
        /// The return value would be whatever is encapsuled inside &lt;&gt;.
        /// </returns>
        /// <param name="stream">The Stream as input from Where the file are getting imported.</param>
        /// <see cref="System.Runtime.Serialization"/>
        public T consume<T>(Stream stream)
        {
            // Uses DataContractSerializer, so the stream must hold XML in data contract form, not
            // JSON.
            try
            {
                var des = new DataContractSerializer(typeof(T));
                return (T)des.ReadObject(stream);
            }
            catch(Exception e)
            {
                // Every failure is wrapped in a plain Exception with the cause as its inner
                // exception.
                throw new Exception("Parsing failed", e);
            }
        }

        /// <summary>
        /// Json Serializer Method.
        /// </summary>
        /// <remarks>
        /// This method is a generic method. For it to use any data type please encapsule the method call 
        /// with &lt;&gt;.
        /// </remarks>
        /// <returns>
        /// <code>IEnumerable&lt;T&gt;</code>
        /// The return value would be whatever is encapsuled inside &lt;&gt;.
        /// </returns>
        /// <param name="stream">The Stream as input from Where the file are getting imported.</param>
        /// <see cref="System.Runtime.Serialization"/>
        /// <see cref="Newtonsoft.Json"/>
        public IEnumerable<T> consumeJson<T>(Stream stream)
        {
            try
            {
                // The reader is never disposed, so the stream stays open and remains the caller's
                // to close.
                StreamReader jsonStream = new StreamReader(stream);
                // The input must be a JSON array. A literal null gives a null result, not an empty
                // list.
                return JsonConvert.DeserializeObject<IEnumerable<T>>(jsonStream.ReadToEnd());
            }
            catch(Exception e)
            {
                throw new Exception("Parsing failed", e);
            }
        }
    }
}
