// Stand-in for the Hammock library, which cannot be had here: only the members that OpenNOSClient uses.
using System;
using System.Text;

namespace Hammock.Serialization
{
    public interface ISerializer
    {
        string Serialize(object instance, Type type);

        Encoding ContentEncoding { get; }

        string ContentType { get; }
    }

    public interface IDeserializer
    {
        object Deserialize(string content, Type type);

        T Deserialize<T>(string content);
    }
}
