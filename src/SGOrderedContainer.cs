using System;

namespace RENNOTIA
{
     /// <summary>
    /// A generic value container (with some ordering) specifically used for prioritized listing.
    /// </summary>
    public class SGOrderedContainer<T, U> : IComparable<SGOrderedContainer<T, U>>
        where T : IComparable
    {
        /// <summary>The order m_.</summary>
        private T m_order;

        /// <summary>The value m_.</summary>
        private U m_value;

        /// <summary>Initializes a new instance of the <see cref="RENNOTIA.SGOrderedContainer`2"/> class.</summary>
        /// <param name="order">Order.</param>
        /// <param name="value">Value.</param>
        public SGOrderedContainer(T order, U value)
        {
            Order = order;
            Value = value;
        }


        /// <summary>The order.</summary>
        public T Order
        {
            get
            {
                return m_order;
            }

            private set
            {
                m_order = value;
            }
        }

        /// <summary>The value.</summary>
        public U Value
        {
            get
            {
                return m_value;
            }

            private set
            {
                m_value = value;
            }
        }


        /// <summary>Compares this object to another in order to determine sorting operation.</summary>
        /// <returns>
        /// The result of comparing the orders; 1 if <paramref name="other"/> is <see langword="null" />.
        /// </returns>
        /// <param name="other">The SGOrderedContainer to compare to this object.</param>
        public int CompareTo(SGOrderedContainer<T, U> other)
        {
            // A null other sorts before this one, so nulls come first in an ascending sort.
            if (other == null) { return 1; }
            // A null Order on this side throws; ordering is entirely by Order, and Value is never
            // compared.
            return this.Order.CompareTo(other.Order);
        }
    }
}
