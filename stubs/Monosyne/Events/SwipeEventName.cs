// The engine's swipe under its unqualified name: files that import both Monosyne.Events and Monosyne.Input read
// "SwipeEvent" as Monosyne.Events.SwipeEvent (the stand-in; Monosyne.Input.SwipeEvent derives from it).
global using SwipeEvent = Monosyne.Events.SwipeEvent;
