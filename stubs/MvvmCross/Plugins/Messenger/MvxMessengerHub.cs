// Stand-in for MvvmCross, written from the app's callers: the messenger plugin (weak subscriptions held alive by their tokens).
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugins.Messenger
{
  public abstract class MvxMessage
  {
    protected MvxMessage( object sender )
    {
      Sender = sender ?? throw new ArgumentNullException( nameof( sender ) );
    }

    public object Sender { get; private set; }
  }

  /// <summary>Holds the subscribed action; when it is disposed, or collected, the subscription ends.</summary>
  public sealed class MvxSubscriptionToken : IDisposable
  {
    readonly Action moUnsubscribe;

    internal MvxSubscriptionToken( object poDeliveryAction, Action poUnsubscribe )
    {
      DeliveryAction = poDeliveryAction;
      moUnsubscribe = poUnsubscribe;
    }

    internal object DeliveryAction { get; private set; }

    public void Dispose()
    {
      moUnsubscribe();
    }
  }

  public interface IMvxMessenger
  {
    MvxSubscriptionToken Subscribe<TMessage>( Action<TMessage> deliveryAction ) where TMessage : MvxMessage;
    void Unsubscribe<TMessage>( MvxSubscriptionToken subscriptionId ) where TMessage : MvxMessage;
    void Publish<TMessage>( TMessage message ) where TMessage : MvxMessage;
  }

  /// <summary>Delivers each message synchronously, on the publishing thread, to the live subscriptions of its exact type.</summary>
  public class MvxMessengerHub : IMvxMessenger
  {
    readonly Dictionary<Type, List<WeakReference<MvxSubscriptionToken>>> moSubscriptions = new Dictionary<Type, List<WeakReference<MvxSubscriptionToken>>>();

    public MvxSubscriptionToken Subscribe<TMessage>( Action<TMessage> deliveryAction ) where TMessage : MvxMessage
    {
      WeakReference<MvxSubscriptionToken> loReference = null;
      var loToken = new MvxSubscriptionToken( deliveryAction, () => Remove( typeof( TMessage ), loReference ) );
      loReference = new WeakReference<MvxSubscriptionToken>( loToken );
      lock ( moSubscriptions )
      {
        if ( !moSubscriptions.ContainsKey( typeof( TMessage ) ) )
          moSubscriptions[typeof( TMessage )] = new List<WeakReference<MvxSubscriptionToken>>();
        moSubscriptions[typeof( TMessage )].Add( loReference );
      }
      return ( loToken );
    }

    public void Unsubscribe<TMessage>( MvxSubscriptionToken subscriptionId ) where TMessage : MvxMessage
    {
      subscriptionId.Dispose();
    }

    public void Publish<TMessage>( TMessage message ) where TMessage : MvxMessage
    {
      List<WeakReference<MvxSubscriptionToken>> laSubscriptions;
      lock ( moSubscriptions )
      {
        if ( !moSubscriptions.TryGetValue( typeof( TMessage ), out laSubscriptions ) )
          return;
        laSubscriptions.RemoveAll( r => !r.TryGetTarget( out _ ) );
        laSubscriptions = laSubscriptions.ToList();
      }
      foreach ( var loReference in laSubscriptions )
      {
        if ( loReference.TryGetTarget( out var loToken ) )
          ( (Action<TMessage>)loToken.DeliveryAction )( message );
      }
    }

    void Remove( Type poMessageType, WeakReference<MvxSubscriptionToken> poReference )
    {
      lock ( moSubscriptions )
        moSubscriptions[poMessageType].Remove( poReference );
    }
  }
}
