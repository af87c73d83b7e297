using System;
using System.Reflection;
using Autofac;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Puts a class into DependencyInjection.Container: as serviceType, under key where one is given,
    /// or as itself and its interfaces where no service type is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute()
        {
        }

        public RegisterAttribute(Type serviceType, string key = null)
        {
            ServiceType = serviceType;
            Key = key;
        }

        public Type ServiceType { get; }

        public string Key { get; }

        /// <summary>
        /// True gives one instance; otherwise each resolve makes a new one.
        /// </summary>
        public bool Singleton { get; set; }
    }

    public static class DependencyInjection
    {
        public static readonly IContainer Container = Build();

        private static IContainer Build()
        {
            var builder = new ContainerBuilder();
            foreach (var type in typeof(DependencyInjection).Assembly.GetTypes())
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (register == null)
                {
                    continue;
                }
                var registration = builder.RegisterType(type);
                if (register.ServiceType == null)
                {
                    registration.AsSelf().AsImplementedInterfaces();
                }
                else if (register.Key == null)
                {
                    registration.As(register.ServiceType);
                }
                else
                {
                    registration.Keyed(register.Key, register.ServiceType);
                }
                if (register.Singleton)
                {
                    registration.SingleInstance();
                }
            }
            return builder.Build();
        }
    }
}
