public delegate void ValueUpdatedEventHandler<T>(object sender, ValueUpdatedEventArgs<T> args);
