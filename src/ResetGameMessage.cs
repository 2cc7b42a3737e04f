/*
 * Payload-free message whose dispatch on the MessageBus signals a game reset.
 */
using Assets.ScriptsCore.Messaging;

public class ResetGameMessage : Message { }
