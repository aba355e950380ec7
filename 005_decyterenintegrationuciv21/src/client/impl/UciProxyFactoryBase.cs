/*
 * Builds a transport factory from configuration and later turns login credentials into a UCP
 * connection. Each constructor fixes the transport factory once, from a properties file name, a
 * File, a string map or an injected factory. createUcpConnection then uses that factory to build a
 * transport per login and wraps it in a UcpConnectionManager.
 */
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.io;
using java.util;


namespace de.cyteren.integration.uci.v21.client.impl{

public class UciProxyFactoryBase:java.lang.Object{


private transport.UcpTransportFactory ucpTransportFactory;

private const string DEFAULT_PROPERTIES_FILENAME = "uci-proxy.properties";

/// <summary>
/// Credentials are checked first: loginId must be non-null and non-empty, while password only has
/// to be non-null, so an empty password is accepted. The static UcpConnectionManager.initialize
/// call runs on every connection creation, before the manager is constructed.
/// </summary>
[LineNumberTable(new byte[] {123, 107, 140, 143, 174})]
[MethodImpl(MethodImplOptions.NoInlining)]
protected internal virtual UcpConnection createUcpConnection(de.cyteren.integration.uci.ucp.v21.client.UcpClient ucpEventListener, UciProxyConnectionEvents connectionEventListener, string loginId, string password){
org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
org.apache.commons.lang.Validate.notNull(password, "password=null");
transport.UcpTransport ucpTransport = ucpTransportFactory.createUcpTransport(loginId, password);
UcpConnectionManager.initialize();
return new UcpConnectionManager(ucpEventListener, connectionEventListener, ucpTransport);
}


/// <summary>
/// Chains to the file-name constructor with the default name, so problems with the default file
/// surface as the declared UciProxyConfigurationFailedException.
/// </summary>
[LineNumberTable(new byte[] {5, 104, 112})]
[MethodImpl(MethodImplOptions.NoInlining)]
[ThrowsAttribute(new string[] {
    "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"})]
protected internal UciProxyFactoryBase():this(DEFAULT_PROPERTIES_FILENAME){
}


[LineNumberTable(new byte[] {29, 104, 108})]
[MethodImpl(MethodImplOptions.NoInlining)]
[ThrowsAttribute(new string[] {
    "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"})]
protected internal UciProxyFactoryBase(string filename):base(){
ucpTransportFactory = transport.UcpTransportFactory.createFromPropertiesFile(filename);
}


[LineNumberTable(new byte[] {53, 104, 108})]
[MethodImpl(MethodImplOptions.NoInlining)]
[ThrowsAttribute(new string[] {
    "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"})]
protected internal UciProxyFactoryBase(File file):base(){
ucpTransportFactory = transport.UcpTransportFactory.createFromPropertiesFile(file);
}


[LineNumberTable(new byte[] {78, 104, 108})]
[MethodImpl(MethodImplOptions.NoInlining)]
[ThrowsAttribute(new string[] {
    "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"})]
[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
protected internal UciProxyFactoryBase(Map properties):base(){
ucpTransportFactory = transport.UcpTransportFactory.createFromPropertiesMap(properties);
}


/// <summary>
/// This is the one constructor that validates its argument; a null factory is rejected with
/// IllegalArgumentException.
/// </summary>
[LineNumberTable(new byte[] {95, 104, 107, 103})]
[MethodImpl(MethodImplOptions.NoInlining)]
protected internal UciProxyFactoryBase(transport.UcpTransportFactory ucpTransportFactory):base(){
org.apache.commons.lang.Validate.notNull(ucpTransportFactory, "ucpTransportFactory=null");
this.ucpTransportFactory = ucpTransportFactory;
}
}
}
