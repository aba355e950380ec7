using System;
namespace de
{
	namespace cyteren
	{
		namespace com
		{
			namespace rpc
			{
				namespace server
				{
					using ReflectionUtils = de.cyteren.com.rpc.common.ReflectionUtils;

					using StringUtils = org.apache.commons.lang.StringUtils;
					using Validate = org.apache.commons.lang.Validate;
					using LogFactory = org.apache.commons.logging.LogFactory;
					/// <summary>
					/// Maps call identifiers to processors and service names to services. A
					/// processor identifier is unique: the first registration of an identifier
					/// wins, and every later attempt is rejected.
					/// </summary>
					public class RpcProcessorRegistry
					{
						/// <summary>
						/// logging.
						/// </summary>
						private static readonly org.apache.commons.logging.Log log = LogFactory.getLog(typeof(RpcProcessorRegistry));

						/// <summary>
						/// The registry shared by default.
						/// </summary>
						public static readonly RpcProcessorRegistry DEFAULT_REGISTRY = new RpcProcessorRegistry();

						/// <summary>
						/// Identifier to RpcProcessor. putIfAbsent on this map is the single point
						/// that enforces unique identifiers.
						/// </summary>
						private java.util.concurrent.ConcurrentMap processors;

						/// <summary>
						/// Service name to RpcService. unregisterService needs the stored interface
						/// to recompute the identifiers to remove.
						/// </summary>
						private java.util.concurrent.ConcurrentMap services;

						public RpcProcessorRegistry()
						{
							// Initial capacity 32, load factor 0.75, concurrency level 1. The
							// table is sized for one concurrent writer; reads do not block.
							processors = new java.util.concurrent.ConcurrentHashMap(32, 0.75f, 1);
							services = new java.util.concurrent.ConcurrentHashMap(8, 0.75f, 1);
						}

						/// <summary>
						/// Creates an identifier for a (method) request.
						/// 
						/// </summary>
						/// <param name="prefix">
						/// an optional prefix to prepend to the identifier (e.g. the
						/// service name). May be <code>null</code>.
						/// </param>
						/// <param name="rpcInterface">
						/// the interface that the specified method belongs to
						/// </param>
						/// <param name="rpcProcedure">
						/// the method to compute the identifier for
						/// </param>
						/// <returns> a request identifier
						/// </returns>
						public static string computeIdentifier(string prefix, java.lang.Class rpcInterface, java.lang.reflect.Method rpcProcedure
						)
						{
							// Worked example: prefix "calc", interface value "math", method add
							// without RpcProcedure gives "calc.math.add". With RpcProcedure("sum")
							// it gives "calc.math.sum".
							string id = "";
							// isNotBlank treats null, "" and whitespace alike, so no leading dot
							// is produced for them.
							if (StringUtils.isNotBlank(prefix))
							{
								id = new java.lang.StringBuilder().append(prefix).append(".").toString();
							}
							// Append prefix of class (if there is one)
							// RpcInterface is not allowed to be used as inner interface. So
							// this must be an annotation of the outer interface
							// using rpcInterface instead of outer (theMethod declaring class)
							de.cyteren.com.rpc.annotation.RpcInterface rpcInterfaceAnnotation = (de.cyteren.com.rpc.annotation.RpcInterface
							)ReflectionUtils.findRpcAnnotationFromInterface(typeof(de.cyteren.com.rpc.annotation.RpcInterface), rpcInterface, rpcProcedure);
							if (rpcInterfaceAnnotation != null)
							{
								string classPrefix = rpcInterfaceAnnotation.value();
								if (StringUtils.isNotBlank(classPrefix))
								{
									id = new java.lang.StringBuilder().append(id).append(classPrefix).append(".").toString
									();
								}
							}
							// Append method prefix (if there is one)
							de.cyteren.com.rpc.annotation.RpcProcedure name = (de.cyteren.com.rpc.annotation.RpcProcedure)ReflectionUtils
							.findRpcAnnotationFromProcedure(typeof(de.cyteren.com.rpc.annotation.RpcProcedure), rpcProcedure);
							// The RpcProcedure value replaces the method name rather than being
							// appended. Overloads of one name therefore share an identifier.
							if (name != null)
							{
								id = new java.lang.StringBuilder().append(id).append(name.value()).toString();
							}
							else
							{
								id = new java.lang.StringBuilder().append(id).append(rpcProcedure.getName()).toString
								();
							}
							return id;
						}

						/// <summary>
						/// Looks up the processor registered for the specified identifier.
						/// </summary>
						/// <param name="identifier"> the identifier of the processor
						/// </param>
						/// <returns> the processor, or <code>null</code> if none is registered
						/// </returns>
						public virtual RpcProcessor lookupProcessor(string identifier)
						{
							// Null or empty identifiers throw IllegalArgumentException rather than
							// returning null.
							Validate.notEmpty(identifier, "identifier=empty");
							log.trace("Looking up processor: " + identifier);
							return (RpcProcessor)processors.get(identifier);
						}

						/// <summary>
						/// An annotation on the instance's class takes precedence over one on the
						/// interface. Null means no auth token type.
						/// </summary>
						private static java.lang.Class determineAuthTokenTypeOfRpcInstanceOrInterface(object rpcInstance, java.lang.Class rpcInterfaceType)
						{
							java.lang.Class authTokenType = determineAuthTokenTypeOfClass(java.lang.Object.instancehelper_getClass(rpcInstance));
							if (authTokenType == null)
							{
								authTokenType = determineAuthTokenTypeOfClass(rpcInterfaceType);
							}
							return authTokenType;
						}

						private static java.lang.Class determineAuthTokenTypeOfClass(java.lang.Class type)
						{
							de.cyteren.com.rpc.annotation.RpcAuthRequired authRequired = getAuthRequiredAnnotationOf(type);
							if (authRequired != null)
							{
								return authRequired.value();
							}
							return null;
						}

						private static de.cyteren.com.rpc.annotation.RpcAuthRequired getAuthRequiredAnnotationOf(java.lang.Class type)
						{
							return (de.cyteren.com.rpc.annotation.RpcAuthRequired)type.getAnnotation(typeof(de.cyteren.com.rpc.annotation.RpcAuthRequired));
						}

						/// <summary>
						/// Registers the methods of the specified interface, implemented by the
						/// given instance, using the auth token type declared on the instance or
						/// the interface.
						/// </summary>
						public virtual java.util.Set registerStatefulType(object rpcInstance, java.lang.Class rpcInterfaceType)
						{
							java.lang.Class authTokenType = determineAuthTokenTypeOfRpcInstanceOrInterface(rpcInstance, rpcInterfaceType);
							return registerStatefulType(rpcInstance, rpcInterfaceType, authTokenType);
						}

						/// <summary>
						/// Registers the methods of the specified interface, implemented by the
						/// given instance.
						/// </summary>
						/// <returns> the identifiers of the registered processors
						/// </returns>
						public virtual java.util.Set registerStatefulType(object rpcInstance, java.lang.Class rpcInterfaceType, java.lang.Class authTokenType)
						{
							Validate.notNull(rpcInterfaceType, "The interface that defines the methods to register is required.");
							Validate.notNull(rpcInstance, "The implementation of the rpc methods is required.");
							Validate.isTrue(rpcInterfaceType.isInterface(), "The rpc interface given is not an interface.");
							if (log.isTraceEnabled())
							{
								log.trace("Registering stateful type " + rpcInterfaceType.getName() + " with implementation " + rpcInstance);
							}
							// A null prefix means these identifiers carry no service-name segment.
							// unregisterType(Class) relies on that.
							return tryRegisterStatefulType(null, rpcInstance, rpcInterfaceType, authTokenType);
						}

						/// <summary>
						/// registered collects only identifiers this call added. A rollback
						/// therefore never removes processors owned by earlier registrations.
						/// </summary>
						private java.util.Set tryRegisterStatefulType(string prefix, object rpcInstance, java.lang.Class rpcInterfaceType, java.lang.Class authTokenType)
						{
							java.util.HashSet registered = new java.util.HashSet();
							try
							{
								recursiveTryRegisterStatefulType(prefix, rpcInstance, rpcInterfaceType, rpcInterfaceType, authTokenType, registered);
								log.debug("Registered stateful type " + rpcInterfaceType.getName());
								return registered;
							}
							catch (java.lang.IllegalArgumentException)
							{
								// Only IllegalArgumentException triggers the rollback. It is
								// rethrown unchanged after cleanup.
								unregisterProcessors(registered);
								log.debug("Failed to register stateful type " + rpcInterfaceType.getName() + " due to illegal argument exception");
								throw;
							}
						}

						/// <summary>
						/// Walks declared methods first, then super-interfaces depth-first.
						/// Identifiers are always computed against the root rpcInterfaceType, not
						/// the interface currently visited.
						/// </summary>
						private void recursiveTryRegisterStatefulType(string prefix, object rpcInstance, java.lang.Class rpcInterfaceType, java.lang.Class currentType, java.lang.Class authTokenType, java.util.Set registered)
						{
							System.Diagnostics.Debug.Assert(rpcInstance != null);
							System.Diagnostics.Debug.Assert(rpcInterfaceType != null);
							System.Diagnostics.Debug.Assert(rpcInterfaceType.isInterface());
							System.Diagnostics.Debug.Assert(currentType != null);
							System.Diagnostics.Debug.Assert(currentType.isInterface());

							foreach (java.lang.reflect.Method method in currentType.getDeclaredMethods())
							{
								string identifier = computeIdentifier(prefix, rpcInterfaceType, method);
								// Overloads, methods redeclared in a super-interface, and
								// interfaces reached twice through diamond inheritance all map to
								// an existing identifier and are skipped. Among overloads in one
								// interface, the survivor depends on getDeclaredMethods order,
								// which is unspecified.
								if (registered.contains(identifier))
								{
									log.debug("Processor for " + identifier + " allready registered. Method overloading is not supported.");
								}
								else
								{
									RpcProcessorImpl processor = new RpcProcessorImpl(method, rpcInterfaceType, rpcInstance, authTokenType);
									// Registering before recording the identifier matters. If the
									// identifier belongs to someone else, registerProcessor throws
									// and the identifier never enters registered, so the rollback
									// leaves the other owner's processor in place.
									registerProcessor(identifier, processor);
									registered.add(identifier);
								}
							}

							foreach (java.lang.Class superInterface in currentType.getInterfaces())
							{
								recursiveTryRegisterStatefulType(prefix, rpcInstance, rpcInterfaceType, superInterface, authTokenType, registered);
							}
						}

						/// <summary>
						/// Unregisters the processors with the specified identifiers.
						/// </summary>
						public virtual void unregisterProcessors(java.util.Collection identifier)
						{
							// Identifiers that are not registered are ignored.
							java.util.Iterator iterator = identifier.iterator();
							while (iterator.hasNext())
							{
								unregisterProcessor((string)iterator.next());
							}
						}

						/// <summary>
						/// Registers a processor under the specified identifier.
						/// </summary>
						/// <exception cref="java.lang.IllegalArgumentException">
						/// if a processor is already registered under the identifier
						/// </exception>
						public virtual void registerProcessor(string identifier, RpcProcessor processor)
						{
							Validate.notEmpty(identifier, "identifier=empty");
							Validate.notNull(processor, "processor=null");
							// putIfAbsent is atomic. When two threads race on one identifier,
							// exactly one succeeds and the other throws.
							RpcProcessor existing = (RpcProcessor)processors.putIfAbsent(identifier, processor);
							if (existing != null)
							{
								throw new java.lang.IllegalArgumentException("The method " + identifier + " has allready been registered.");
							}
							log.debug("Registered processor: " + identifier);
						}

						/// <summary>
						/// Unregisters the processor with the specified identifier.
						/// </summary>
						/// <returns> <code>true</code> if a processor was removed
						/// </returns>
						public virtual bool unregisterProcessor(string identifier)
						{
							// ConcurrentHashMap rejects null keys, so a null identifier throws
							// NullPointerException instead of returning false.
							return processors.remove(identifier) != null;
						}

						/// <summary>
						/// Removes all registered processors.
						/// </summary>
						public virtual void cleanup()
						{
							processors.clear();
						}

						/// <summary>
						/// Unregisters the processors of all methods of the specified type.
						/// </summary>
						public virtual void unregisterType(java.lang.Class rpcClass)
						{
							// A null prefix only matches identifiers registered without a service
							// name. Service processors are removed through unregisterService.
							unregisterType(null, rpcClass);
						}

						private void unregisterType(string prefix, java.lang.Class rpcClass)
						{
							Validate.notNull(rpcClass, "rpcClass=null");
							// getMethods on an interface includes methods inherited from
							// super-interfaces. This covers what the recursive registration
							// walked. Any processor holding a recomputed identifier is removed,
							// whoever registered it.
							foreach (java.lang.reflect.Method method in rpcClass.getMethods())
							{
								unregisterProcessor(computeIdentifier(prefix, rpcClass, method));
							}
						}

						/// <summary>
						/// Registers the specified service without an auth token type.
						/// </summary>
						public virtual java.util.Set registerService(de.cyteren.com.rpc.services.RpcService service)
						{
							return registerService(service, (java.lang.Class)null);
						}

						/// <summary>
						/// Registers the methods of the specified service, prefixed with the
						/// service name.
						/// </summary>
						/// <returns> the identifiers of the registered processors
						/// </returns>
						public virtual java.util.Set registerService(de.cyteren.com.rpc.services.RpcService service, java.lang.Class authTokenType)
						{
							// All service parts are validated before anything is registered, so a
							// rejected service leaves no partial state.
							Validate.notNull(service, "service=null");
							string serviceName = service.getName();
							Validate.notEmpty(serviceName, "service.name=empty");
							object processor = service.getProcessor();
							Validate.notNull(processor, "service.processor=null");
							java.lang.Class serviceInterface = service.getInterface();
							Validate.notNull(serviceInterface, "service.interface=null");
							// If this throws, the processors are already rolled back and the
							// service is never stored.
							java.util.Set identifiers = tryRegisterStatefulType(serviceName, processor, serviceInterface, authTokenType);
							// A second service under a taken name is refused like a taken identifier,
							// and its processors are rolled back.
							if (services.putIfAbsent(serviceName, service) != null)
							{
								unregisterProcessors(identifiers);
								throw new java.lang.IllegalArgumentException("The service " + serviceName + " has allready been registered.");
							}
							log.debug("Successfully registered service " + serviceName);
							return identifiers;
						}

						/// <summary>
						/// Unregisters the service with the specified name.
						/// </summary>
						/// <returns> <code>true</code> if the service was registered
						/// </returns>
						public virtual bool unregisterService(string serviceName)
						{
							if (serviceName == null)
							{
								throw new java.lang.IllegalArgumentException("serviceName=null");
							}
							// Removing the service first makes a concurrent second unregister of
							// the same name return false.
							de.cyteren.com.rpc.services.RpcService service = (de.cyteren.com.rpc.services.RpcService)services.remove(serviceName);
							if (service == null)
							{
								log.debug("The service " + serviceName + " is not registered.");
								return false;
							}
							// Uses the service name as prefix to recompute exactly the identifiers
							// registerService produced.
							unregisterType(serviceName, service.getInterface());
							log.debug("Successfully unregistered service " + serviceName);
							return true;
						}

						/// <summary>
						/// Returns a copy of the identifiers of all registered processors.
						/// </summary>
						public virtual java.util.Set getRegisteredIdentifiers()
						{
							// A snapshot. Later registrations do not alter it, and callers cannot
							// modify the registry through it.
							java.util.HashSet identifiers = new java.util.HashSet();
							identifiers.addAll(processors.keySet());
							return identifiers;
						}
					}
				}
			}
		}
	}
}
