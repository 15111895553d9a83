namespace GerbilLib
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Binding list that can operate on a non-UI thread with events being raised on the UI thread.
    /// </summary>
    /// <typeparam name="T">Object type</typeparam>
    public class AsyncBindingList<T> : SortableBindingList<T>
    {
        private enum DataOperationKind
        {
            Clear,
            InsertItem,
            RemoveItem,
            SetItem,
            AddNewItem,
            Add,
            EndNew,
            CancelNew,
            GetCount,
            ApplySort,
            RemoveSort,
            Find,
        }

        /// <summary>
        /// Carries one list operation to the UI thread; for synchronous Send calls, the UI thread
        /// writes TransactionResult back for the caller to read.
        /// </summary>
        private class DataTransaction
        {
            public DataOperationKind DataOperationKind { get; private set; }
            public object DataObject { get; private set; }
            public int Index { get; private set; }

            public object TransactionResult { get; set; }

            public DataTransaction(DataOperationKind kind, object obj, int index)
            {
                this.DataOperationKind = kind;
                this.DataObject = obj;
                this.Index = index;
            }
        }

        /// <summary>
        /// The UI thread's context, kept from the last list made there, so that a list made on a
        /// worker thread marshals to the UI thread too.
        /// </summary>
        private static SynchronizationContext uiContext;

        private SynchronizationContext syncContext;
        private SendOrPostCallback updateCallback;
        private readonly ReaderWriterLockSlim collectionLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AsyncBindingList()
        {
            Initialize();
        }

        /// <summary>
        /// Constructor with predefined list.
        /// </summary>
        /// <param name="list">A list of items.</param>
        public AsyncBindingList(IList<T> list)
            : base(list)
        {
            collectionLock = new ReaderWriterLockSlim();

            Initialize();
        }

        private void Initialize()
        {
            // Use the UI thread's synchronization context. A new one marshals to the thread that
            // makes it, so it is only taken before any list has been made on the UI thread.
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                uiContext = SynchronizationContext.Current;
            }
            syncContext = uiContext ?? new WindowsFormsSynchronizationContext();
            updateCallback = UpdateBindingList;
        }

        #region "Override Methods"

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public new int Count
        {
            get
            {
                // On the UI thread the base list is used directly; any other thread marshals the
                // read and blocks until the UI thread answers.
                if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
                {
                    return base.Count;
                }
                else
                {
                    DataTransaction transaction = new DataTransaction(DataOperationKind.GetCount, null, -1);

                    // Synchronous operation.
                    syncContext.Send(updateCallback, transaction);

                    return (int)transaction.TransactionResult;
                }
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="synchronousAdd">if set to <c>true</c> [synchronous add].</param>
        public void Add(T item, bool synchronousAdd = false)
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                base.Add(item);
            }
            else
            {
                // Send blocks until the UI thread has added the item; Post returns at once and the
                // item shows up later, so a following Count may not include it yet.
                if (synchronousAdd)
                {
                    // Synchronous operation.
                    syncContext.Send(updateCallback, new DataTransaction(DataOperationKind.Add, item, -1));
                }
                else
                {
                    // Asynchronous operation.
                    syncContext.Post(updateCallback, new DataTransaction(DataOperationKind.Add, item, -1));
                }
            }
        }

        /// <summary>
        /// Adds the new core.
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                return base.AddNewCore();
            }
            else
            {
                // This must be synchronous because the caller needs the newly created object
                // returned.
                DataTransaction transaction = new DataTransaction(DataOperationKind.AddNewItem, null, -1);

                // Synchronous operation.
                syncContext.Send(updateCallback, transaction);

                return transaction.TransactionResult;
            }
        }

        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            // Off the UI thread these changes are only queued with Post, so the list may not
            // reflect them yet when this method returns.
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                base.ClearItems();
            }
            else
            {
                // Asynchronous operation.
                syncContext.Post(updateCallback, new DataTransaction(DataOperationKind.Clear, null, -1));
            }
        }

        /// <summary>
        /// Inserts the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        protected override void InsertItem(int index, T item)
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                base.InsertItem(index, item);
            }
            else
            {
                DataTransaction transaction = new DataTransaction(DataOperationKind.InsertItem, item, index);

                // Asynchronous operation.
                syncContext.Post(updateCallback, transaction);
            }
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void RemoveItem(int index)
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                base.RemoveItem(index);
            }
            else
            {
                // Asynchronous operation.
                syncContext.Post(updateCallback, new DataTransaction(DataOperationKind.RemoveItem, null, index));
            }
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        protected override void SetItem(int index, T item)
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                base.SetItem(index, item);
            }
            else
            {
                // Asynchronous operation.
                syncContext.Post(updateCallback, new DataTransaction(DataOperationKind.SetItem, item, index));
            }
        }

        /// <summary>
        /// Cancels the new.
        /// </summary>
        /// <param name="itemIndex">Index of the item.</param>
        public override void CancelNew(int itemIndex)
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                base.CancelNew(itemIndex);
            }
            else
            {
                // Asynchronous operation.
                syncContext.Post(updateCallback, new DataTransaction(DataOperationKind.CancelNew, null, itemIndex));
            }
        }

        /// <summary>
        /// Ends the new.
        /// </summary>
        /// <param name="itemIndex">Index of the item.</param>
        public override void EndNew(int itemIndex)
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                base.EndNew(itemIndex);
            }
            else
            {
                // Asynchronous operation.
                syncContext.Post(updateCallback, new DataTransaction(DataOperationKind.EndNew, null, itemIndex));
            }
        }

        #endregion

        private void UpdateBindingList(object arg)
        {
            if (arg is DataTransaction)
            {
                ExecuteTransaction((DataTransaction)arg);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Add, AddNewCore, EndNew, CancelNew and Count call back into the
        /// public overrides, which now see the UI context and go to the base list instead of
        /// marshalling again.
        /// </summary>
        private void ExecuteTransaction(DataTransaction transaction)
        {
            switch (transaction.DataOperationKind)
            {
                case DataOperationKind.Clear:
                    base.ClearItems();
                    break;
                case DataOperationKind.InsertItem:
                    base.InsertItem(transaction.Index, (T)transaction.DataObject);
                    break;
                case DataOperationKind.RemoveItem:
                    base.RemoveItem(transaction.Index);
                    break;
                case DataOperationKind.SetItem:
                    base.SetItem(transaction.Index, (T)transaction.DataObject);
                    break;
                // The result is stored for the thread waiting in Send inside AddNewCore.
                case DataOperationKind.AddNewItem:
                    transaction.TransactionResult = this.AddNewCore();
                    break;
                case DataOperationKind.Add:
                    Add((T)transaction.DataObject);
                    break;
                case DataOperationKind.EndNew:
                    this.EndNew(transaction.Index);
                    break;
                case DataOperationKind.CancelNew:
                    this.CancelNew(transaction.Index);
                    break;
                // Count is read here on the UI thread and handed back to the waiting caller
                // through TransactionResult.
                case DataOperationKind.GetCount:
                    transaction.TransactionResult = this.Count;
                    break;
            }
        }
    }
}
