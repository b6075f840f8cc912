-- 全局定义
GameState = {
	Updating = 0,
	Started = 1,
}

gameState = GameState.Updating
