/*
 * Lets a XAML event attribute name a command property instead of a code-behind handler.
 * ProvideValue reads the event's handler type from the value target and binds the private
 * InvokeCommand method to this instance as a delegate of that type. When the event fires,
 * InvokeCommand finds the named ICommand on the sender's DataContext by reflection and runs it
 * with the event args.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace AdBlockerLibrary.Extensions {
    [MarkupExtensionReturnType(typeof(Delegate))]
    public class EventBindingExtension:MarkupExtension {
        /// <summary>
        /// Name of the public property read from the sender's DataContext at each event; null or
        /// empty makes every event a no-op.
        /// </summary>
        private readonly string _commandName;
        public EventBindingExtension( string command ) {
            this._commandName = command;
        }
        public override object ProvideValue( IServiceProvider serviceProvider ) {
            Type? type = null;

            MethodInfo? method = this.GetType().GetMethod( nameof(this.InvokeCommand), BindingFlags.NonPublic | BindingFlags.Instance );
            if( method != null ) {
                if( serviceProvider.GetService( typeof( IProvideValueTarget ) ) is IProvideValueTarget service) {
                    switch( service.TargetProperty ) {
                        case EventInfo info:
                            type = info.EventHandlerType;
                            break;
                        // An attached event arrives as a two-parameter adder method; its second
                        // parameter is the handler type.
                        case MethodInfo methodInfo: {
                            var parameters = methodInfo.GetParameters();
                            if( parameters.Length == 2 ) {
                                type = parameters[1].ParameterType;
                            }

                            break;
                        }
                    }
                }
            }

            // Reached on a failed lookup, a non-event target, or a method without exactly two
            // parameters.
            if( null == type ) {
                throw new InvalidOperationException( message: "The EventBinding markup extension is valid only in the context of events." );
            }

            return method.CreateDelegate( type, this );
        }

        private void InvokeCommand( object sender, EventArgs args ) {
            if( string.IsNullOrEmpty( this._commandName ) ) {
                return;
            }

            if( sender is not FrameworkElement element ) {
                return;
            }

            object? dataContext = element.DataContext;
            if( null == dataContext ) {
                return;
            }

            // Resolved on every call, so a DataContext replaced after loading is still used.
            PropertyInfo? commandProperty = dataContext.GetType().GetProperty( this._commandName );
            if( commandProperty == null ) {
                return;
            }

            if( commandProperty.GetValue( dataContext ) is not ICommand command ) {
                return;
            }

            // The event args serve as the command parameter for both CanExecute and Execute.
            if( !command.CanExecute(args) ) {
                return;
            }

            command.Execute(args);

        }
    }
}
