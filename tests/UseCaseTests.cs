/*
 * Checks dependency registration and the building of request results. A DependencyBuilder maps
 * each ModuleSegments flag to a set of type mappings and ready instances. It merges the sets for
 * the requested flags and registers them in a Unity container, while DependencyService adds
 * registrations to a container step by step. The result builders collect values, messages and an
 * HTTP status, and a result succeeds only when it holds no error message. WebRequestResultBuilder
 * rebuilds such a result from a task that yields JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Bralavia.Core.Builders.Dependency;
using Bralavia.Core.Builders.UseCase;
using Bralavia.Core.Entities;
using Bralavia.Core.Enums;
using Bralavia.Core.Interfaces.Dependency;
using Bralavia.Core.Interfaces.Message;
using Bralavia.Core.Services.Dependency;
using Bralavia.Core.UseCases.Builders;
using Newtonsoft.Json;
using Unity;
using Xunit;

namespace Bralavia.Core.Tests
{
    public class UseCaseTests
    {
        public interface IFirst { }
        public interface ISecond { }
        public class First : IFirst { }
        public class OtherFirst : IFirst { }
        public class Second : ISecond { }

        /// <summary>
        /// Base and UISite both map IFirst, to different classes, and UISite and WebApiSite each
        /// supply their own Second instance; the merge tests depend on these overlaps. No set is
        /// given for Others.
        /// </summary>
        private static DependencyBuilder Builder() => new DependencyBuilder(new Dictionary<ModuleSegments, IDependencies>
        {
            [ModuleSegments.Base] = new Dependencies(new Dictionary<Type, Type> { [typeof(IFirst)] = typeof(First) }),
            [ModuleSegments.UISite] = new Dependencies(
                new Dictionary<Type, Type> { [typeof(IFirst)] = typeof(OtherFirst) },
                new Dictionary<Type, object> { [typeof(ISecond)] = new Second() }),
            [ModuleSegments.WebApiSite] = new Dependencies(new Dictionary<Type, Type>(), new Dictionary<Type, object> { [typeof(ISecond)] = new Second() }),
        });

        [Fact]
        public void DependencyBuilderMergesTheRequestedSegmentsIntoTheContainer()
        {
            var builder = Builder();
            // With Base and UISite combined, IFirst resolves to First, so Base's mapping wins;
            // ISecond is registered as an instance, so every resolve returns the same object.
            var container = builder.Initialize(ModuleSegments.Base | ModuleSegments.UISite);

            Assert.IsType<First>(container.Resolve<IFirst>());
            Assert.Same(container.Resolve<ISecond>(), container.Resolve<ISecond>());

            var given = new UnityContainer();
            // The overload that takes an existing container behaves like Base alone here: IFirst
            // maps to First and ISecond, which only UISite supplies, stays unregistered.
            builder.Initialize(given);
            Assert.IsType<First>(given.Resolve<IFirst>());
            Assert.False(given.IsRegistered<ISecond>());
        }

        [Fact]
        public void DependencySetsKeepTheFirstInstanceOfATypeAndTakeTypesWithoutInstances()
        {
            // UISite and WebApiSite each carry an ISecond instance, yet the merged set holds a
            // single instance entry because instances are keyed by type.
            var segments = Builder().GetDependencies(ModuleSegments.UISite | ModuleSegments.WebApiSite);
            Assert.Single(segments.InstanceDependencies);

            var kept = new Second();
            var adapters = new Adapters.Entities.Dependencies(new Dictionary<Type, Type>(), new Dictionary<Type, object> { [typeof(ISecond)] = kept });
            // Add keeps the instance already present for a type, so the first Second object
            // survives the merge.
            adapters.Add(new Adapters.Entities.Dependencies(new Dictionary<Type, Type>(), new Dictionary<Type, object> { [typeof(ISecond)] = new Second() }));
            Assert.Same(kept, adapters.InstancesDependencies[typeof(ISecond)]);

            var container = new UnityContainer();
            var service = new DependencyService(container);
            // A null instance dictionary is accepted, and mappings added afterwards reach the
            // container only when UpdateContainer is called.
            service.SetDependencies(new Dependencies(new Dictionary<Type, Type>(), null));
            service.AddDependency(typeof(IFirst), typeof(First));
            Assert.True(service.UpdateContainer());
            Assert.IsType<First>(container.Resolve<IFirst>());
        }

        [Fact]
        public void DependencyBuilderRefusesASegmentWithoutASet()
        {
            // A requested segment with no set raises InvalidOperationException instead of being
            // skipped.
            Assert.Throws<InvalidOperationException>(() => Builder().Initialize(ModuleSegments.Others));
        }

        [Fact]
        public void ResultsSucceedOnlyWithoutErrorMessages()
        {
            // A plain message is not an error, so the result still succeeds.
            var plain = new RequestResultBuilder();
            plain.AddMessage("done");
            Assert.True(plain.Create().Success);

            var typed = new RequestResultDtoBuilder<int>();
            typed.AddValue(7);
            typed.AddHttpStatusCode(HttpStatusCode.Created);
            // One error message makes Success false, while the value and the status code are kept.
            typed.AddMessageError("E1", "failed");
            var result = typed.Create();

            Assert.False(result.Success);
            Assert.Equal(new[] { 7 }, result.Values);
            Assert.Equal(HttpStatusCode.Created, result.HttpStatusCode);
            Assert.Equal("E1", result.Messages.OfType<IMessageError>().Single().Code);
        }

        [Fact]
        public void MessengerRefusesBlankTextAndCodes()
        {
            var messenger = new Messenger();

            // Whitespace text, an empty code and null text are each refused with
            // ArgumentNullException, and none of them is stored.
            Assert.Throws<ArgumentNullException>(() => messenger.AddMessage(" "));
            Assert.Throws<ArgumentNullException>(() => messenger.AddMessageError("", "text"));
            Assert.Throws<ArgumentNullException>(() => messenger.AddMessageError("1", null));
            Assert.Empty(messenger.Messages);
        }

        [Fact]
        public void WebResultReadsTheJsonBackIntoATypedResult()
        {
            var source = new RequestResultDtoBuilder<string>();
            source.AddValue("one");
            source.AddMessage("note");
            source.AddMessageError("42", "problem");
            // The result goes through Json.NET and back, and the message kinds must survive: the
            // note returns as Message and the error as MessageError, in the order they were added.
            var json = JsonConvert.SerializeObject(source.Create());

            var builder = new WebRequestResultBuilder<string>();
            builder.AddJsonRequestResult(Task.FromResult(json));
            var result = builder.Create();

            Assert.False(result.Success);
            Assert.Equal(new[] { "one" }, result.Values);
            Assert.IsType<Message>(result.Messages.First());
            Assert.Equal("42", Assert.IsType<MessageError>(result.Messages.Last()).Code);
        }

        [Fact]
        public void WebResultWithoutAResponseFails()
        {
            var builder = new WebRequestResultBuilder<string>();
            // A null task stands for a missing response; Create then yields a failed result with
            // no values and one error with code 1.
            builder.AddJsonRequestResult(null);

            var result = builder.Create();

            Assert.False(result.Success);
            Assert.Null(result.Values);
            Assert.Equal("1", result.Messages.OfType<IMessageError>().Single().Code);
        }
    }
}
