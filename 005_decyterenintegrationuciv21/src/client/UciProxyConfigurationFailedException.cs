/*
 * Exception raised when a UCI proxy cannot be configured. It extends java.lang.Exception, carries
 * a message and optionally a cause, and is marked serializable.
 */
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;


namespace de.cyteren.integration.uci.v21.client{

[Serializable]
public class UciProxyConfigurationFailedException : java.lang.Exception{


private const long serialVersionUID = -1809522198217487657L;

[LineNumberTable(new byte[] {159, 165, 103})]
[MethodImpl(MethodImplOptions.NoInlining)]
public UciProxyConfigurationFailedException(string message):base(message){
}


[LineNumberTable(new byte[] {159, 179, 104})]
[MethodImpl(MethodImplOptions.NoInlining)]
public UciProxyConfigurationFailedException(string message, Exception cause):base(message, cause){
}


/// <summary>
/// Deserialization constructor required by the serializable pattern; it only forwards to the base.
/// </summary>
[HideFromJava]
protected UciProxyConfigurationFailedException(SerializationInfo info, StreamingContext context):base(info, context){
}
}
}
