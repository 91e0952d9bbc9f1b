// The chapter in the middle of the chapter titles (SelectMusicLeftAndRight.zhangjies).
public enum Zhangjie { zhangjie1, zhangjie2, zhangjie3, zhangjie4, zhangjie5, zhangjie6, zhangjie7, zhangjie8 }

// The song card in the middle of the menu (ImagesEmum.theImages).
public enum TheImages { Images1, Images2, Images3, Images4, Images5 }

// The game speed of a song (PlayingMusicPlay.speedType).
public enum SpeedType { speed10, speed12, speed15, Speed5 }

// Which ranking the ranking panel shows.
public enum RankType { none, NoteFriendsRanks, NoteWorldRanks, AllFriendsRanks, AllWorldRanks }
